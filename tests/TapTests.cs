/*
 * Taps each item view after the first through its gesture listener, and checks that
 * ResponseInteraction and SelectionChanged report the same items in the same order. A response
 * that has a request item is reported as an AssistItem carrying the response's values. An item
 * without one is reported as the same instance.
 */
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;
using static TestViews;

/// <summary>Taps on a message.</summary>
public class TapTests
{
    [Fact]
    public void TappingAMessageRaisesResponseInteractionAndSelectionChangedWithItsItem()
    {
        var view = NewView();
        var request = new AssistItem { Profile = new Profile { UserName = "Ann" }, Text = "What is 2+2?" };
        var response = new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, RequestItem = request, IsLiked = true, ShowAssistItemFooter = true, Data = 7, Text = "4" };
        var plain = new AssistItem { Text = "as itself" };
        view.AssistItems.Add(request);
        view.AssistItems.Add(response);
        view.AssistItems.Add(plain);
        var interactions = new List<IAssistItem>();
        var selections = new List<IAssistItem>();
        view.ResponseInteraction += (sender, e) => interactions.Add(e.Item);
        view.SelectionChanged += (sender, e) => selections.Add(e.Item);

        // Single throws unless each of these views holds exactly one gesture listener.
        foreach (var itemView in ItemViews(view).Skip(1))
            Find<GestureListenerExt>(itemView).Single().OnTap(new TapEventArgs());

        Assert.Equal(interactions, selections);
        var tapped = Assert.IsType<AssistItem>(interactions[0]);
        // The tuple compares the reported item field by field, not by identity.
        Assert.Equal(("4", response.Profile, response.DateTime, request, true, true, 7), (tapped.Text, tapped.Profile, tapped.DateTime, tapped.RequestItem, tapped.IsLiked, tapped.ShowAssistItemFooter, tapped.Data));
        Assert.Same(plain, interactions[1]);
    }
}
