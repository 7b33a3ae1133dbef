using Syncfusion.Maui.Chat;
using Syncfusion.Maui.ListView.Helpers;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the sender of an assist item: the chat's author, named by its user name.
    /// </summary>
    public class Profile : Author
    {
        /// <summary>
        /// Gets or sets the sender's name.
        /// </summary>
        public string? UserName
        {
            get => this.Name;
            set => this.Name = value;
        }
    }

    /// <summary>
    /// Represents a request or a response of the conversation.
    /// </summary>
    public class AssistItem : IAssistItem
    {
        /// <inheritdoc/>
        public string Text { get; set; } = string.Empty;

        /// <inheritdoc/>
        public Profile? Profile { get; set; }

        /// <summary>
        /// Gets or sets the sender of this item as the chat's author; it is the item's profile.
        /// </summary>
        public Author? Author
        {
            get => this.Profile;
            set => this.Profile = value as Profile;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is a response coming in, rather than a request going out.
        /// </summary>
        public bool IsIncoming { get; set; }

        /// <summary>
        /// Gets or sets the content shown with this item.
        /// </summary>
        public object? Content { get; set; }

        /// <inheritdoc/>
        public DateTime DateTime { get; set; } = DateTime.Now;

        /// <inheritdoc/>
        public AssistItemSuggestion? Suggestion { get; set; }

        /// <inheritdoc/>
        public bool IsRequested { get; set; }

        /// <inheritdoc/>
        public object? RequestItem { get; set; }

        /// <inheritdoc/>
        public bool? IsLiked { get; set; }

        /// <inheritdoc/>
        public bool ShowAssistItemFooter { get; set; }

        /// <inheritdoc/>
        public object? Data { get; set; }

        /// <inheritdoc/>
        public string? ErrorMessage { get; set; }
    }

    /// <summary>
    /// Represents an item that stands for the data of a request; with no error, its data is what it gives back.
    /// </summary>
    public class DataRequestItem : AssistItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataRequestItem"/> class with an empty error message.
        /// </summary>
        public DataRequestItem()
        {
            this.ErrorMessage = string.Empty;
        }
    }

    /// <summary>
    /// Represents an image shown in the conversation as an item of its own.
    /// </summary>
    public class AssistImageItem : IAssistItem
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        public ImageSource? Source { get; set; }

        /// <summary>
        /// Gets or sets the image's size; a zero width leaves the platform's default.
        /// </summary>
        public Size Size { get; set; }

        /// <inheritdoc/>
        public string Text { get; set; } = string.Empty;

        /// <inheritdoc/>
        public Profile? Profile { get; set; }

        /// <inheritdoc/>
        public DateTime DateTime { get; set; } = DateTime.Now;

        /// <inheritdoc/>
        public AssistItemSuggestion? Suggestion { get; set; }

        /// <inheritdoc/>
        public bool IsRequested { get; set; }

        /// <inheritdoc/>
        public object? RequestItem { get; set; }

        /// <inheritdoc/>
        public bool? IsLiked { get; set; }

        /// <inheritdoc/>
        public bool ShowAssistItemFooter { get; set; }

        /// <inheritdoc/>
        public object? Data { get; set; }

        /// <inheritdoc/>
        public string? ErrorMessage { get; set; }
    }

    /// <summary>
    /// Represents the suggestions offered with an item.
    /// </summary>
    public class AssistItemSuggestion
    {
        /// <summary>
        /// Gets or sets the suggestions.
        /// </summary>
        public IList<ISuggestion> Items { get; set; } = [];

        /// <summary>
        /// Gets or sets the space between two suggestions.
        /// </summary>
        public double ItemSpacing { get; set; }

        /// <summary>
        /// Gets or sets how the suggestions are arranged.
        /// </summary>
        public SuggestionsOrientation Orientation { get; set; }
    }

    /// <summary>
    /// Represents a marker for an end of the loaded conversation.
    /// </summary>
    public class AssistViewLimit : ILimitContainer
    {
        /// <inheritdoc/>
        public LimitState LimitState { get; set; }
    }

    /// <summary>
    /// Describes where a request to the assistant stands.
    /// </summary>
    public enum DataRequestState
    {
        /// <summary>
        /// No request is going on.
        /// </summary>
        None,

        /// <summary>
        /// A request has been sent.
        /// </summary>
        Requested,

        /// <summary>
        /// The response is being generated.
        /// </summary>
        Generating,

        /// <summary>
        /// The request failed.
        /// </summary>
        Fail,

        /// <summary>
        /// A response is to be generated again.
        /// </summary>
        Regenerated
    }

    /// <summary>
    /// Provides the item of a response interaction or a selection change.
    /// </summary>
    public class AssistItemEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistItemEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public AssistItemEventArgs(IAssistItem item)
        {
            this.Item = item;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public IAssistItem Item { get; }
    }
}
