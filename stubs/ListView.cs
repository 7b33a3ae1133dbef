// Stand-in for the outside list view library that the chat files import; no registry here serves it.
// A BindableLayout shows each item of the items source through the item template.
namespace Syncfusion.Maui.ListView
{
    using System.Collections;
    using Syncfusion.Maui.ListView.Helpers;

    /// <summary>A scrolling list that shows each item of its items source through its item template.</summary>
    public class SfListView : ContentView
    {
        /// <summary>The layout that holds the item views.</summary>
        private readonly VerticalStackLayout itemsLayout = new();

        /// <summary>Initializes a new, empty list.</summary>
        public SfListView()
        {
            this.DataSource = new DataSource(this);
            this.Content = new ScrollView { Content = this.itemsLayout };
        }

        /// <summary>Gets or sets the items shown.</summary>
        public IList? ItemsSource
        {
            get => field;
            set
            {
                field = value;
                BindableLayout.SetItemsSource(this.itemsLayout, value);
            }
        }

        /// <summary>Gets or sets the template that makes each item's view.</summary>
        public DataTemplate? ItemTemplate
        {
            get => BindableLayout.GetItemTemplate(this.itemsLayout);
            set => BindableLayout.SetItemTemplate(this.itemsLayout, value);
        }

        /// <summary>Gets or sets a value indicating whether older items are being loaded.</summary>
        public bool IsLazyLoading { get; set; }

        /// <summary>Gets the view of the items as shown.</summary>
        public DataSource DataSource { get; }

        /// <summary>Gets the list's selection.</summary>
        public SelectionController SelectionController { get; } = new();
    }
}

namespace Syncfusion.Maui.ListView.Helpers
{
    using System.Collections.ObjectModel;

    /// <summary>The items of a list as it shows them.</summary>
    public class DataSource(SfListView listView)
    {
        /// <summary>Gets the items shown, in order.</summary>
        public IList<object> DisplayItems => listView.ItemsSource?.Cast<object>().ToList() ?? [];
    }

    /// <summary>Holds a list's selected items.</summary>
    public class SelectionController
    {
        /// <summary>Gets the selected items.</summary>
        public ObservableCollection<object?> SelectedItems { get; } = [];
    }

    /// <summary>An item that marks where a list's loaded items end.</summary>
    public interface ILimitContainer
    {
        /// <summary>Gets or sets which end the item marks.</summary>
        LimitState LimitState { get; set; }
    }

    /// <summary>Which end of a list's loaded items an item marks.</summary>
    public enum LimitState
    {
        /// <summary>No end.</summary>
        None,

        /// <summary>The top end.</summary>
        UpperLimit,

        /// <summary>The bottom end.</summary>
        LowerLimit,
    }
}
