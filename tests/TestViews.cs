using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.ListView;

/// <summary>Makes assist views the way a host does, and finds their parts in the visual tree.</summary>
static class TestViews
{
    /// <summary>Installs the dispatcher stand-in, then creates an assist view.</summary>
    public static SfAIAssistView NewView()
    {
        StandIns.InlineDispatcher.Install();
        return new SfAIAssistView();
    }

    /// <summary>Gets the views of the given type below the element, in visual tree order.</summary>
    public static List<T> Find<T>(IVisualTreeElement element) => element.GetVisualTreeDescendants().OfType<T>().ToList();

    /// <summary>Gets the view's chat.</summary>
    public static AssistViewChat Chat(SfAIAssistView view) => (AssistViewChat)view.Content;

    /// <summary>Gets the list's items as shown.</summary>
    public static List<object> Items(SfAIAssistView view) => Find<SfListView>(view)[0].ItemsSource!.Cast<object>().ToList();

    /// <summary>Gets the item views that the list made from its item template.</summary>
    public static List<SfGrid> ItemViews(SfAIAssistView view) => Find<VerticalStackLayout>(Find<SfListView>(view)[0])[0].Children.Cast<SfGrid>().ToList();

    /// <summary>Gets the texts of the visible labels below the element.</summary>
    public static List<string> Texts(IVisualTreeElement element) => Find<Label>(element).Where(label => label.IsVisible && !string.IsNullOrEmpty(label.Text)).Select(label => label.Text).ToList();

    /// <summary>Adds a request from Ann and Bot's response to it, and returns them.</summary>
    public static (AssistItem Request, AssistItem Response) AddExchange(SfAIAssistView view)
    {
        var request = new AssistItem { Profile = new Profile { UserName = "Ann" }, IsRequested = true, Text = "What is 2+2?" };
        var response = new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, RequestItem = request, ShowAssistItemFooter = true, Text = "4" };
        view.AssistItems.Add(request);
        view.AssistItems.Add(response);
        return (request, response);
    }
}
