/*
 * Checks which outgoing messages in the list report IsVisibleFooter after the first item view's
 * visibility is toggled. Only the last item, when it is outgoing, is expected to show its footer.
 */
using static TestViews;

/// <summary>The timestamp footer of the last outgoing message.</summary>
public class TimeStampTests
{
    [Fact]
    public void OnlyALastOutgoingMessageShowsItsFooter()
    {
        var view = NewView();
        AddExchange(view);
        view.AssistItems.Add(new AssistItem { Profile = new Profile { UserName = "Ann" }, Text = "And 3+3?" });
        var messages = Items(view).OfType<OutgoingMessage>().ToList();
        var itemView = ItemViews(view)[0];

        itemView.IsVisible = false;
        Assert.Equal([false, true], messages.Select(message => message.IsVisibleFooter));

        view.AssistItems.Add(new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, Text = "5" });
        itemView.IsVisible = true;
        Assert.Equal([false, false], messages.Select(message => message.IsVisibleFooter));

        // Index 3 is the incoming "5" added above, so the question is last again; with lazy
        // loading on, its footer is still expected to stay hidden.
        view.AssistItems.RemoveAt(3);
        Find<Syncfusion.Maui.ListView.SfListView>(view)[0].IsLazyLoading = true;
        itemView.IsVisible = false;
        Assert.Equal([false, false], messages.Select(message => message.IsVisibleFooter));
    }
}
