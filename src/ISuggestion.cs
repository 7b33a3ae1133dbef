using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Defines the contract for a suggestion, typically used in AI-powered assist views to provide user suggestions.
    /// </summary>
    public interface ISuggestion
    {
        /// <summary>
        /// Gets or sets the text of the suggestion.
        /// This is the main content or message of the suggestion.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Gets or sets the image source for icon of the suggestion.
        /// </summary>
        public ImageSource ImageSource { get; set; }
    }

    /// <summary>
    /// Represents the layout orientation options for suggestions.
    /// </summary>
    /// <remarks>
    /// Use <see cref="SuggestionsOrientation"/> to specify how suggestions should be arranged 
    /// within the layout. Options are <see cref="Vertical"/> for a column layout and 
    /// <see cref="Horizontal"/> for a row layout.
    /// </remarks>
    public enum SuggestionsOrientation
    {
        /// <summary>
        /// Arranges the suggestions vertically in a column.
        /// </summary>
        Vertical,

        /// <summary>
        /// Arranges the suggestions horizontally in a row.
        /// </summary>
        Horizontal
    }
}
