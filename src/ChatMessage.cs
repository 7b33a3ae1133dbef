using System.ComponentModel;
using Syncfusion.Maui.Chat;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a message of the conversation list, converted from an assist item.
    /// </summary>
    public class ChatMessage : IAssistItem, INotifyPropertyChanged
    {
        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the views that show the message's text.
        /// </summary>
        public IList<View>? TextContent { get; set; }

        /// <summary>
        /// Gets or sets the sender of the message.
        /// </summary>
        public Author? Author { get; set; }

        /// <summary>
        /// Gets or sets the content shown with the message.
        /// </summary>
        public object? AssistItemContent { get; set; }

        /// <summary>
        /// Gets or sets the message's text, which is the text of its text content label.
        /// </summary>
        public string Text
        {
            get => this.TextLabel?.Text ?? string.Empty;
            set => this.TextLabel?.Text = value;
        }

        /// <summary>
        /// Gets or sets the sender of the message as a profile; it is the message's author.
        /// </summary>
        public Profile? Profile
        {
            get => this.Author as Profile;
            set => this.Author = value;
        }

        /// <inheritdoc/>
        public DateTime DateTime { get; set; }

        /// <inheritdoc/>
        public AssistItemSuggestion? Suggestion { get; set; }

        /// <inheritdoc/>
        public bool IsRequested { get; set; }

        /// <inheritdoc/>
        public object? RequestItem { get; set; }

        /// <summary>
        /// Gets or sets whether the message is liked, disliked or neither; a change is notified.
        /// </summary>
        public bool? IsLiked
        {
            get => field;
            set
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsLiked)));
            }
        }

        /// <inheritdoc/>
        public bool ShowAssistItemFooter { get; set; }

        /// <inheritdoc/>
        public object? Data { get; set; }

        /// <inheritdoc/>
        public string? ErrorMessage { get; set; }

        /// <summary>
        /// Gets the label of the text content.
        /// </summary>
        private Label? TextLabel => this.TextContent?.OfType<Label>().FirstOrDefault();
    }

    /// <summary>
    /// Represents a request sent by the user.
    /// </summary>
    public class OutgoingMessage : ChatMessage
    {
        /// <summary>
        /// Gets or sets a value indicating whether the message's footer is shown.
        /// </summary>
        public bool IsVisibleFooter { get; set; }
    }

    /// <summary>
    /// Represents a response from the assistant.
    /// </summary>
    public class IncomingMessage : ChatMessage
    {
    }

    /// <summary>
    /// Represents an item shown through a template of its own, such as a greeting.
    /// </summary>
    public class AssistViewCustomItem : ChatMessage
    {
        /// <summary>
        /// Gets or sets the template that shows the item.
        /// </summary>
        public DataTemplate? ContentTemplate { get; set; }

        /// <summary>
        /// Gets or sets the item's content.
        /// </summary>
        public object? Content { get; set; }
    }
}
