namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the colours, fonts and shapes of an <see cref="SfAIAssistView"/>.
    /// </summary>
    public class AssistStyle
    {
        /// <summary>
        /// Gets or sets the background of the chat.
        /// </summary>
        public Color ChatBackground { get; set; } = Colors.White;

        /// <summary>
        /// Gets or sets the colour of the header's subtitle.
        /// </summary>
        public Color HeaderSubTitleColor { get; set; } = Color.FromArgb("#49454F");

        /// <summary>
        /// Gets or sets the font size of the footer's disclaimer.
        /// </summary>
        public double FooterFontSize { get; set; } = 12;

        /// <summary>
        /// Gets or sets the font family of the footer's disclaimer.
        /// </summary>
        public string? FooterFontFamily { get; set; }

        /// <summary>
        /// Gets or sets the colour of the footer's disclaimer.
        /// </summary>
        public Color FooterLabelColor { get; set; } = Color.FromArgb("#49454F");

        /// <summary>
        /// Gets or sets the colour of an action icon's glyph.
        /// </summary>
        public Color NormalActionViewIconColor { get; set; } = Color.FromArgb("#49454F");

        /// <summary>
        /// Gets or sets the colour of a selected like glyph.
        /// </summary>
        public Color SelectedLikeIconColor { get; set; } = Color.FromArgb("#6750A4");

        /// <summary>
        /// Gets or sets the colour of a selected dislike glyph.
        /// </summary>
        public Color SelectedDislikeIconColor { get; set; } = Color.FromArgb("#B3261E");

        /// <summary>
        /// Gets or sets the background of an action icon.
        /// </summary>
        public Color NormalActionViewBackground { get; set; } = Colors.Transparent;

        /// <summary>
        /// Gets or sets the background of a hovered action icon.
        /// </summary>
        public Color HoverActionViewBackground { get; set; } = Color.FromArgb("#141D1B20");

        /// <summary>
        /// Gets or sets the background of a pressed action icon.
        /// </summary>
        public Color PressedActionViewBackground { get; set; } = Color.FromArgb("#1F1D1B20");

        /// <summary>
        /// Gets or sets the background of a suggestion.
        /// </summary>
        public Color SuggestionBackground { get; set; } = Colors.Transparent;

        /// <summary>
        /// Gets or sets the corner radius of a suggestion.
        /// </summary>
        public CornerRadius SuggestionCornerRadius { get; set; } = new CornerRadius(8);

        /// <summary>
        /// Gets or sets the text colour of a suggestion.
        /// </summary>
        public Color SuggestionTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>
        /// Gets or sets the outline colour of a suggestion.
        /// </summary>
        public Color SuggestionStrokeColor { get; set; } = Color.FromArgb("#79747E");

        /// <summary>
        /// Gets or sets the outline thickness of a suggestion.
        /// </summary>
        public double SuggestionStrokeThickness { get; set; } = 1;
    }
}
