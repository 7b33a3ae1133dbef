#nullable enable
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Chat;
namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents a custom grid view used in the AIAssistView to render and manage grid-based layouts.
    /// </summary>
    public class SfGrid : Microsoft.Maui.Controls.Grid
    {
        /// <summary>
        /// Part of assist view items, allowing the GridView to access the AssistView.
        /// </summary>
        internal static readonly BindableProperty AssistViewProperty =
           BindableProperty.Create(nameof(AssistView), typeof(SfAIAssistView),
           typeof(SfGrid), default(SfAIAssistView));

        /// <summary>
        /// Initializes a new instance of the <see cref="SfGrid"/> class.
        /// </summary>
        public SfGrid()
        {
            // Set default styles applicable to the control.
            this.Style = new Style(typeof(SfGrid));
        }

        /// <summary>
        /// Gets or sets the assist view associated with this item.
        /// </summary>
        internal SfAIAssistView? AssistView
        {
            get
            {
                // Holds the owning assist view so items built from templates can reach it through
                // the grid.
                return ((SfAIAssistView?)GetValue(AssistViewProperty));
            }
            set
            {
                SetValue(AssistViewProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the handler called with the new binding context whenever it changes.
        /// </summary>
        internal EventHandler<BindingContextChangingEventArgs>? BindingContextChanging { get; set; }

        internal void InValidForceLayout()
        {
            // Only invalidates measure; callers use it to force a re-measure after content inside
            // the grid changed size.
            this.InvalidateMeasure();
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            this.BindingContextChanging?.Invoke(this, new BindingContextChangingEventArgs(this.BindingContext));
            base.OnBindingContextChanged();
        }
    }

    /// <summary>
    /// Provides the binding context a view is given.
    /// </summary>
    public class BindingContextChangingEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindingContextChangingEventArgs"/> class.
        /// </summary>
        public BindingContextChangingEventArgs(object? value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets the new binding context.
        /// </summary>
        public object? Value { get; }
    }

    /// <summary>
    /// Represents a custom label view used in assist views to display textual content within assist items.
    /// </summary>
    public class SfLabel : Microsoft.Maui.Controls.Label
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfLabel"/> class.
        /// </summary>
        public SfLabel()
        {
            // Set the default style for this control.
            this.Style = new Style(typeof(SfLabel));
        }
    }


    /// <summary>
    /// Represents a custom stack layout view used in assist views for arranging child elements vertically or horizontally.
    /// </summary>
    public class SfStackLayout : Microsoft.Maui.Controls.StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfStackLayout"/> class.
        /// </summary>
        public SfStackLayout()
        {
            // Set the default style for the layout.
            this.Style = new Style(typeof(SfStackLayout));
        }
    }

    /// <summary>
    /// Represents a custom FlexLayout view used in assist views to arrange child elements in a flexible box layout.
    /// </summary>
    public class SfFlexLayout : FlexLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfFlexLayout"/> class with default style settings.
        /// </summary>
        public SfFlexLayout()
        {
            // Set the default style for the flex layout, if any styles are defined in your application.
            this.Style = new Style(typeof(SfFlexLayout));
        }
    }

    /// <summary>
    /// Represents a custom chip group view used in assist views to display a group of suggestion chips.
    /// </summary>
    public class AssistViewChipGroup : SfChipGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistViewChipGroup"/> class with default style settings.
        /// </summary>
        public AssistViewChipGroup()
        {
            // Set the default style for the chip group, if any styles are defined in your application resources.
            this.Style = new Style(typeof(AssistViewChipGroup));
        }
    }

    /// <summary>
    /// Represents a custom image view used in assist views to display images within assist items.
    /// </summary>
    internal class SfImage : Microsoft.Maui.Controls.Image
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfImage"/> class.
        /// </summary>
        public SfImage()
        {
            // Set the default style for this control.
            this.Style = new Style(typeof(SfImage));
        }
    }

    /// <summary>
    /// Represents a custom border control for assist views, allowing for specialized border styles and behaviors.
    /// </summary>
    internal class SfBorder : Microsoft.Maui.Controls.Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfBorder"/> class with default style settings.
        /// </summary>
        public SfBorder()
        {
            // Set the default style for the border, if any styles are defined in your application resources.
            this.Style = new Style(typeof(SfBorder));
        }
    }

    /// <summary>
    /// Represents a custom label that supports text selection functionality in assist views.
    /// </summary>
    internal class SelectableLabel : Microsoft.Maui.Controls.Label
    {
        /// <summary>
        /// Identifies the <see cref="EnableTextSelectionProperty"/> bindable property for enabling or disabling text selection.
        /// </summary>
        public static readonly BindableProperty EnableTextSelectionProperty =
        BindableProperty.Create(nameof(EnableTextSelection), typeof(bool), typeof(SelectableLabel), default(bool));

        /// <summary>
        /// Identifies the <see cref="HighLightTextColorProperty"/> bindable property for customizing the color of highlighted text.
        /// </summary>
        public static readonly BindableProperty HighLightTextColorProperty =
                BindableProperty.Create(nameof(HighLightTextColor), typeof(Color), typeof(SelectableLabel), Colors.Transparent, propertyChanged: OnHighLightTextColorProperty);

        // Native TextBlock for direct text selection control in the native toolbar implementation.  
        private Microsoft.UI.Xaml.Controls.TextBlock? nativeView = null;
        /// <summary>
        /// Applies the colour straight to the native TextBlock; before a handler exists nativeView
        /// is null and the colour is applied later in OnHandlerChanged.
        /// </summary>
        private static void OnHighLightTextColorProperty(BindableObject bindable, object? oldValue, object? newValue)
        {
            var view = bindable as SelectableLabel;
            if (view != null)
            {
                view.UpdateHighlightTextColor();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableLabel"/> class.
        /// </summary>
        public SelectableLabel()
        {
            // Set the default style for the selectable label.
            this.Style = new Style(typeof(SelectableLabel));
        }

        /// <summary>
        /// Gets or sets a value indicating whether text selection is enabled for the label.
        /// </summary>
        public bool EnableTextSelection
        {
            get
            {
                return (bool)GetValue(EnableTextSelectionProperty);
            }
            set
            {
                SetValue(EnableTextSelectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the color used to highlight text.
        /// </summary>
        public Color HighLightTextColor
        {
            get
            {
                return (Color)GetValue(HighLightTextColorProperty);
            }
            set
            {
                SetValue(HighLightTextColorProperty, value);
            }
        }

        /// <summary>
        /// Called when the handler is changed. Sets up the native view for the label and actually fetch the label textblock.
        /// </summary>
        protected override void OnHandlerChanged()
        {
            if (Handler != null)
            {
                this.nativeView = this.Handler.PlatformView as Microsoft.UI.Xaml.Controls.TextBlock;
                if (this.nativeView != null)
                {
                    // Selection is read once when the handler attaches; later changes to
                    // EnableTextSelection have no property-changed callback and do not reach the
                    // native view.
                    this.nativeView.IsTextSelectionEnabled = this.EnableTextSelection;
                    UpdateHighlightTextColor();
                }
            }
            else
            {
                // Dropping the reference on detach keeps colour updates from touching a TextBlock
                // that no longer belongs to this label.
                this.nativeView = null;
            }
            base.OnHandlerChanged();
        }

        // Updates the highlight text color for platforms that support it.
        private void UpdateHighlightTextColor()
        {
            if (this.nativeView != null)
            {
                // The MAUI colour must be converted to a WinUI brush because
                // SelectionHighlightColor is a native WinUI property.
                this.nativeView.SelectionHighlightColor = new Microsoft.UI.Xaml.Media.SolidColorBrush(HighLightTextColor.ToWindowsColor());
            }
        }
    }

    /// <summary>
    /// Represents the list of the conversation, whose items are its chat messages.
    /// </summary>
    internal class AssistViewListView : Syncfusion.Maui.ListView.SfListView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistViewListView"/> class that shows its chat messages.
        /// </summary>
        public AssistViewListView()
        {
            this.ItemsSource = this.ChatMessages;
        }

        /// <summary>
        /// Gets the messages shown.
        /// </summary>
        internal System.Collections.ObjectModel.ObservableCollection<IAssistItem> ChatMessages { get; } = [];
    }

    /// <summary>
    /// Represents a view of suggestions, laid out in its chip layout in the orientation of the suggestion it is bound to.
    /// </summary>
    internal class AssistItemSuggestionView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistItemSuggestionView"/> class.
        /// </summary>
        public AssistItemSuggestionView()
        {
            this.ChipLayout = new SfStackLayout();
            this.ChipLayout.SetBinding(StackLayout.OrientationProperty, "Orientation", converter: new SuggestionViewOrientationConverter());
            this.Content = this.ChipLayout;
        }

        /// <summary>
        /// Gets the layout that holds the suggestions.
        /// </summary>
        internal StackLayout ChipLayout { get; }

        /// <summary>
        /// Gets or sets the horizontal alignment of the view.
        /// </summary>
        internal HorizontalAlignment HorizontalAlignment
        {
            get => field;
            set
            {
                field = value;
                this.HorizontalOptions = value switch
                {
                    HorizontalAlignment.Left => LayoutOptions.Start,
                    HorizontalAlignment.Center => LayoutOptions.Center,
                    HorizontalAlignment.Right => LayoutOptions.End,
                    _ => LayoutOptions.Fill,
                };
            }
        }
    }

    /// <summary>
    /// Represents the input view under the conversation, holding the request button.
    /// </summary>
    internal class AssistViewInputView : ContentView
    {
        /// <summary>
        /// Gets or sets a value indicating whether the send icon is enabled; while it is not, action icons ignore touches.
        /// </summary>
        internal bool EnableSendIcon { get; set; } = true;
    }

    /// <summary>
    /// Holds the header and footer views of the assist view.
    /// </summary>
    internal class AssistViewBehavior
    {
        /// <summary>
        /// Gets the view above the conversation.
        /// </summary>
        internal ContentView HeaderView { get; } = new ContentView();

        /// <summary>
        /// Gets the view below the conversation.
        /// </summary>
        internal ContentView FooterView { get; } = new ContentView();
    }
}
