// The library's example: it does the host's part (the dispatcher stand-in), drives an assist view through
// its public surface and visual tree, and prints what the view shows.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;

StandIns.InlineDispatcher.Install();
var assistView = new SfAIAssistView();
// The response below points back to this request through RequestItem.
var request = new AssistItem { Profile = new Profile { UserName = "Ann" }, IsRequested = true, Text = "What is 2+2?" };
assistView.AssistItems.Add(request);
assistView.AssistItems.Add(new AssistItem
{
    Profile = new Profile { UserName = "Bot" },
    IsIncoming = true,
    RequestItem = request,
    ShowAssistItemFooter = true,
    Text = "2+2 is 4.",
    Suggestion = new AssistItemSuggestion { Items = [new Suggestion("Why?"), new Suggestion("And 3+3?")], Orientation = SuggestionsOrientation.Horizontal },
});

// Each conversation row is a Grid under the list's first vertical stack; the loop reads child 1 as
// its header, 2 as its body and 3 as its action row.
var itemViews = Find<VerticalStackLayout>(Find<SfListView>(assistView)[0])[0].Children.Cast<Grid>().ToList();
foreach (var itemView in itemViews)
{
    var header = Texts(itemView[1]);
    // Texts drops hidden and empty labels, so index 0 of the body is its first shown text, here
    // the message.
    Console.WriteLine($"{header[0]} ({header[1]}): {Texts(itemView[2])[0]}");
    var chips = Find<SfChipGroup>(itemView[2]).Where(chipGroup => chipGroup.IsVisible).SelectMany(Texts);
    Console.WriteLine($"  suggestions: {string.Join(" | ", chips)}");
    // A hidden action row gives no icons; the icons are the descendants with a StyleId, which also
    // names the action a tap takes.
    var icons = ((View)itemView[3]).IsVisible ? Find<View>(itemView[3]).Where(view => view.StyleId != null).ToList() : [];
    Console.WriteLine($"  actions: {string.Join(" ", icons.Select(icon => icon.StyleId))}");
}

var likeIcon = Find<View>(itemViews[1]).First(view => view.StyleId == "LikeIcon");
((ITapGestureListener)likeIcon).OnTap(new TapEventArgs());
// The like icon sets IsLiked to true, and dislike sets it to false.
Console.WriteLine($"After a tap on like, IsLiked: {((IAssistItem)itemViews[1].BindingContext).IsLiked}");

// The setter passes the state to the chat, which updates its footer and list.
assistView.DataRequestState = DataRequestState.Fail;
var container = (Grid)((Layout)assistView.Content)[0];
// The chat's first child is its container grid, and row 2 of that grid holds the footer view.
Console.WriteLine($"After a failed request, the footer shows: {string.Join(" ", Texts(container.First(child => container.GetRow(child) == 2)))}");

// Returns every descendant of the given type, in visual-tree order.
static List<T> Find<T>(IView element) => ((IVisualTreeElement)element).GetVisualTreeDescendants().OfType<T>().ToList();

static List<string> Texts(IView element) => Find<Label>(element).Where(label => label.IsVisible && !string.IsNullOrEmpty(label.Text)).Select(label => label.Text).ToList();

/// <summary>A suggestion of the example's own.</summary>
class Suggestion(string text) : ISuggestion
{
    public string Text { get; set; } = text;

    public ImageSource ImageSource { get; set; } = null!;
}
