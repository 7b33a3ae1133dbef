using Syncfusion.Maui.AIAssistView.Helpers;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents the body of a conversation item: its text, error message, content, image and suggestions.
    /// </summary>
    internal class AssistResponseTemplate : SfStackLayout
    {
        // The chat whose shared chip group makes this item's suggestion chips.
        private readonly AssistViewChat chat;

        /// <summary>
        /// The chip group that shows the item's suggestions.
        /// </summary>
        internal SfChipGroup suggestionChipGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistResponseTemplate"/> class for the chat.
        /// </summary>
        internal AssistResponseTemplate(AssistViewChat chat)
        {
            this.chat = chat;

            var textView = new SfLabel();
            textView.SetBinding(SfLabel.TextProperty, "Text");
            textView.SetBinding(IsVisibleProperty, "Text", converter: new TextMessageViewVisibilityConverter());

            var errorView = new SfLabel();
            errorView.SetBinding(SfLabel.TextProperty, "ErrorMessage");
            errorView.SetBinding(IsVisibleProperty, "ErrorMessage", converter: new ErrorMessageVisibilityConverter());

            var contentView = new ContentView();
            contentView.SetBinding(ContentView.ContentProperty, "AssistItemContent");

            var image = new SfImage();
            image.SetBinding(Image.SourceProperty, "Source");
            var imageBorder = new SfBorder { Content = image };
            imageBorder.SetBinding(WidthRequestProperty, "Source", converter: new ImageMessageWidthConverter(), converterParameter: imageBorder);

            this.suggestionChipGroup = new SfChipGroup()
            {
                ChipLayout = new SfFlexLayout(),
                ChipBackground = chat.AssistStyle?.SuggestionBackground,
                ChipCornerRadius = chat.AssistStyle?.SuggestionCornerRadius ?? default,
                ChipTextColor = chat.AssistStyle?.SuggestionTextColor,
                ChipStrokeColor = chat.AssistStyle?.SuggestionStrokeColor,
                ChipStrokeThickness = chat.AssistStyle?.SuggestionStrokeThickness ?? default,
            };
            this.suggestionChipGroup.SetBinding(IsVisibleProperty, "Suggestion", converter: new SuggestionViewVisibilityConverter(), converterParameter: this);

            this.Add(textView);
            this.Add(errorView);
            this.Add(contentView);
            this.Add(imageBorder);
            this.Add(this.suggestionChipGroup);
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.BindingContext is IAssistItem { Suggestion: AssistItemSuggestion suggestion })
            {
                // The shared chip group makes one text per suggestion, which become this item's chips.
                this.chat.suggestionChipGroup.ChipLayout.BindingContext = suggestion;
                this.suggestionChipGroup.SetChildren(this.chat.suggestionChipGroup.ChipLayout);
            }
        }
    }
}
