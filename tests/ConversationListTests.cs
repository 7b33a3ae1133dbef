/*
 * Exercises the conversation list end to end: items are added to or removed from the view's
 * AssistItems, and the checks read back what the list holds and what each item view shows. Each
 * test builds its view with NewView and reads results through the shared helpers Items, ItemViews,
 * Texts and Find.
 */
using System.Globalization;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.ListView;
using static TestViews;

/// <summary>The conversation list: items shown as messages, selection, removal.</summary>
public class ConversationListTests
{
    [Fact]
    public void AnAddedItemShowsAsOneMessage()
    {
        var view = NewView();
        view.AssistItems.Add(new AssistItem { Profile = new Profile { UserName = "Ann" }, Text = "Hello" });
        // Other texts in the item view, such as its time, are filtered out, so only the name and
        // the message are compared, with the name first.
        Assert.Equal(["Ann", "Hello"], Texts(Assert.Single(ItemViews(view))).Where(text => text is "Ann" or "Hello"));
    }

    [Fact]
    public void ItemsShowAsMessagesAndTheNewestIsSelected()
    {
        var view = NewView();
        var request = new AssistItem { Profile = new Profile { UserName = "Ann" }, IsRequested = true, Text = "What is 2+2?" };
        var response = new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, RequestItem = request, ShowAssistItemFooter = true, Data = 42, Text = "4" };
        view.AssistItems.Add(request);
        view.AssistItems.Add(response);
        // An item with no profile and no request flags is expected to stay in the list as itself
        // rather than become a message.
        var plain = new AssistItem { Text = "no sender" };
        view.AssistItems.Add(plain);

        // The request must become an outgoing message that keeps its profile, flag, time and text.
        // The response must become an incoming message that keeps its request, footer flag and
        // data, and starts neither liked nor disliked.
        var items = Items(view);
        var outgoing = Assert.IsType<OutgoingMessage>(items[0]);
        Assert.Same(request.Profile, outgoing.Profile);
        Assert.True(outgoing.IsRequested);
        Assert.Equal(request.DateTime, outgoing.DateTime);
        Assert.Equal("What is 2+2?", Assert.IsType<SelectableLabel>(Assert.Single(outgoing.TextContent!)).Text);
        var incoming = Assert.IsType<IncomingMessage>(items[1]);
        Assert.Same(request, incoming.RequestItem);
        Assert.True(incoming.ShowAssistItemFooter);
        Assert.Equal(42, incoming.Data);
        Assert.Null(incoming.IsLiked);
        Assert.Same(plain, items[2]);
        // The last selected item must be the newest one added, here the item without a profile.
        Assert.Same(plain, Find<SfListView>(view)[0].SelectionController.SelectedItems[^1]);

        var itemView = ItemViews(view)[1];
        Assert.Single(Find<Syncfusion.Maui.Chat.RTL.Internals.AvatarView>(itemView));
        // The response's view must list the sender, then the time in the current culture's "t"
        // pattern, then the text; for example, 14:05 under en-US shows "2:05 PM".
        Assert.Equal(["Bot", response.DateTime.ToString("t", CultureInfo.CurrentCulture), "4"], Texts(itemView).Take(3));
    }

    [Fact]
    public void RemovingAnItemRemovesItsMessageAndKeepsTheOthers()
    {
        var view = NewView();
        var (request, _) = AddExchange(view);
        var kept = Items(view)[1];
        // Removing the request must leave the response's message as the same object rather than a
        // rebuilt one.
        view.AssistItems.Remove(request);
        Assert.Equal([kept], Items(view));
    }
}
