using System.Collections.ObjectModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a chat control for AI assistants: it shows its assist items as a conversation, with a header, a footer, response actions and suggestions.
    /// </summary>
    public class SfAIAssistView : ContentView
    {
        private readonly AssistViewChat chat;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfAIAssistView"/> class, whose content is its chat.
        /// </summary>
        public SfAIAssistView()
        {
            this.chat = new AssistViewChat(this);
            this.Content = this.chat;
        }

        /// <summary>
        /// Occurs when the user interacts with a response, such as by tapping it.
        /// </summary>
        public event EventHandler<AssistItemEventArgs>? ResponseInteraction;

        /// <summary>
        /// Occurs when an item is selected.
        /// </summary>
        public event EventHandler<AssistItemEventArgs>? SelectionChanged;

        /// <summary>
        /// Gets the items of the conversation.
        /// </summary>
        public ObservableCollection<IAssistItem> AssistItems { get; } = [];

        /// <summary>
        /// Gets or sets the style of the control; setting it builds the header and footer again.
        /// </summary>
        public AssistStyle AssistStyle
        {
            get;
            set
            {
                field = value;
                this.chat.OnApplyTemplate();
            }
        } = new();

        /// <summary>
        /// Gets or sets a value indicating whether the header is shown.
        /// </summary>
        public bool ShowHeaderView
        {
            get => this.chat.ShowHeaderView;
            set => this.chat.ShowHeaderView = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the footer is shown.
        /// </summary>
        public bool ShowFooterView
        {
            get => this.chat.ShowFooterView;
            set => this.chat.ShowFooterView = value;
        }

        /// <summary>
        /// Gets or sets where the current request stands.
        /// </summary>
        public DataRequestState DataRequestState
        {
            get => this.chat.DataRequestState;
            set => this.chat.DataRequestState = value;
        }

        /// <summary>
        /// Carries out the response action whose icon was tapped.
        /// </summary>
        /// <param name="styleId">The tapped icon: LikeIcon, DislikeIcon, CopyIcon or RegenerateIcon.</param>
        /// <param name="item">The item the icon belongs to.</param>
        internal void OnActionViewTapped(string styleId, IAssistItem? item)
        {
            switch (styleId)
            {
                case "LikeIcon":
                    item?.IsLiked = true;
                    break;
                case "DislikeIcon":
                    item?.IsLiked = false;
                    break;
                case "CopyIcon":
                    Clipboard.Default.SetTextAsync(item?.Text);
                    break;
                case "RegenerateIcon":
                    this.DataRequestState = DataRequestState.Regenerated;
                    break;
            }
        }

        /// <summary>
        /// Raises <see cref="ResponseInteraction"/> for the item.
        /// </summary>
        internal void RaiseResponseInteraction(IAssistItem item)
        {
            this.ResponseInteraction?.Invoke(this, new AssistItemEventArgs(item));
        }

        /// <summary>
        /// Raises <see cref="SelectionChanged"/> for the item.
        /// </summary>
        internal void RaiseSelectionChanged(IAssistItem item)
        {
            this.SelectionChanged?.Invoke(this, new AssistItemEventArgs(item));
        }
    }
}
