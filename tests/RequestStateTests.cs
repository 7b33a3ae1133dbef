/*
 * Walks DataRequestState through its values and checks what each does to the footer's disclaimer,
 * the request button and the message list. It also checks that a property change raised by a
 * caller's own item rebuilds the shown messages.
 */
using System.ComponentModel;
using static TestViews;

/// <summary>The request states and the list reset.</summary>
public class RequestStateTests
{
    [Fact]
    public void StatesDriveTheFooterAndTheRequestButtonAndRegenerateTheList()
    {
        var view = NewView();
        AddExchange(view);
        var item = new NotifyingItem { Profile = new Profile { UserName = "Ann" }, Text = "More?" };
        view.AssistItems.Add(item);
        var chat = Chat(view);
        var footer = chat.Behavior.FooterView;
        var disclaimer = footer.Content;

        view.DataRequestState = DataRequestState.Requested;
        // Requested must leave the disclaimer almost hidden at opacity 0.01 and shrink the request
        // button to scale 0.5; Generating must restore both to 1.
        Assert.Equal((0.01, 0.5), (disclaimer.Opacity, chat.RequestButtonBorder.Scale));
        view.DataRequestState = DataRequestState.Generating;
        Assert.Equal((1d, 1d), (disclaimer.Opacity, chat.RequestButtonBorder.Scale));
        view.DataRequestState = DataRequestState.Fail;
        // Fail is expected to swap the disclaimer for another view that holds a single text.
        Assert.NotSame(disclaimer, footer.Content);
        Assert.Single(Texts(footer));

        var shown = Items(view);
        // Regenerated is expected to reset itself to None and rebuild the messages. The chat's
        // Data must match the list, the count must stay at 3 (the two from AddExchange plus the
        // added item), and the first entry must be a new object.
        view.DataRequestState = DataRequestState.Regenerated;
        Assert.Equal(DataRequestState.None, view.DataRequestState);
        Assert.Equal(Items(view), chat.Data);
        Assert.Equal(3, Items(view).Count);
        Assert.NotSame(shown[0], Items(view)[0]);

        shown = Items(view);
        // Raising PropertyChanged on the third item must rebuild the first message too, so the
        // whole list is remade.
        item.Notify("Auto");
        Assert.NotSame(shown[0], Items(view)[0]);
    }

    /// <summary>A caller's item that notifies its property changes.</summary>
    class NotifyingItem : AssistItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on demand, so the test can fire a change without altering any
        /// value.
        /// </summary>
        public void Notify(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
