using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an individual item within a chat view, providing data for rendering messages and supporting various content types.
    /// </summary>
    /// <remarks>
    /// This interface is designed for consumption by the framework and should be used when adding messages to <see cref="SfAIAssistView"/>.
    /// </remarks>
    public interface IAssistItem
    {
        /// <summary>
        /// Gets or sets the text of this item.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the sender of this item.
        /// </summary>
        Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the date and time when this item is sent.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets an instance of AssistItemSuggestion to the AssistItem
        /// </summary>
        /// <remarks>
        /// This property allows you to set the server recommendation item that you want to display as an view.
        /// </remarks>
        public AssistItemSuggestion? Suggestion { get; set; }

        /// <summary>
        /// Gets or sets whether this item content has been requested.
        /// </summary>
        public bool IsRequested { get; set; }

        /// <summary>
        /// Gets or sets the item which is responsible to raise this item.
        /// </summary>
        public object RequestItem { get; set; }

        /// <summary>
        ///  Gets or sets the value that determines whether the response item is liked or disliked by the user.
        /// </summary>
        /// <remarks>
        /// A nullable boolean value where:
        /// <list type="bullet">
        ///     <item><description>true indicates the response has been liked.</description></item>
        ///     <item><description>false indicates the response has been disliked.</description></item>
        ///     <item><description>null indicates no interaction has been recorded yet.</description></item>
        /// </list>
        /// </remarks>
        public bool? IsLiked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the footer should be displayed for the assist item.
        /// </summary>
        /// <value>
        /// <c>true</c> to show the assist item footer; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAssistItemFooter { get; set; }

        /// <summary>
        /// Gets or sets the data object associated with the item.
        /// </summary>
        public object? Data { get; set; }

        /// <summary>
        /// Gets or sets the error message associated with the item response failure scenario.
        /// </summary>
        public string? ErrorMessage { get; set; }
    }
}
