using Syncfusion.Maui.AIAssistView.Internals;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using static Syncfusion.Maui.AIAssistView.Helpers.Specification;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Converts suggestion data to boolean visibility for suggestions view.
    /// </summary>
    internal class SuggestionViewVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts suggestion items to visibility boolean based on the suggestions count.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If value is null, return false to indicate suggestions should not be shown.
            if (value != null)
            {
                // Attempt to cast the value to AssistItemSuggestion. If the cast fails, 'as' returns null.
                AssistItemSuggestion? suggestion = value as AssistItemSuggestion;

                // If the parameter is not an AssistResponseTemplate, return false immediately.
                if (parameter is not AssistResponseTemplate template || suggestion == null || suggestion.Items == null)
                {
                    // The parameter carries the template whose chip layout is reconfigured, so a
                    // binding without it cannot show suggestions at all.
                    return false;
                }

                // Check if the suggestion contains any items to display.
                if (suggestion.Items.Count > 0)
                {
                    // Try to get the SfFlexLayout from the suggestion view's layout.
                    if (template.suggestionChipGroup.ChipLayout is SfFlexLayout flexLayout)
                    {
                        // Half the spacing goes on the right and bottom of each chip; with
                        // ItemSpacing 10 each chip gets 5, so two neighbours sit 5 apart plus any
                        // layout spacing.
                        double itemSpacingHalf = suggestion.ItemSpacing / 2; // Calculate half of the suggestion view item spacing.

                        // Set direction and margin according to the suggestion view's orientation.
                        if (suggestion.Orientation == SuggestionsOrientation.Horizontal)
                        {
                            // For horizontal orientation, set wrap and direction for a horizontal row.
                            flexLayout.Wrap = FlexWrap.Wrap;
                            flexLayout.Direction = FlexDirection.Row;
                            // Horizontal chips wrap into rows and need both right and bottom
                            // padding, since they can neighbour each other in both directions.
                            template.suggestionChipGroup.ChipPadding = new Thickness(0, 0, itemSpacingHalf, itemSpacingHalf);
                            flexLayout.AlignItems = FlexAlignItems.End;
                        }
                        else
                        {
                            // For vertical orientation, set wrap and direction for a vertical column.
                            flexLayout.Wrap = FlexWrap.NoWrap;
                            flexLayout.Direction = FlexDirection.Column;
                            // A single non-wrapping column only needs bottom padding between
                            // stacked chips.
                            template.suggestionChipGroup.ChipPadding = new Thickness(0, 0, 0, itemSpacingHalf);
                            flexLayout.AlignItems = FlexAlignItems.End;
                        }
                    }
                    return true;
                }
            }
            // An empty Items list also ends here, hiding the suggestions view.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// Converts the like status of an item to a color using a SfAIAssistView style for value changed.
    /// </summary>
    internal class ActionLikeIconColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // SfAIAssistView passed as parameter
            var assistView = parameter as SfAIAssistView;
            if (assistView == null || assistView.AssistStyle == null)
                return Colors.Transparent;

            // Only an explicit true counts as liked; false and null both get the normal colour,
            // and a non-bool value would throw on the cast.
            return ((bool?)value) == true ? assistView.AssistStyle.SelectedLikeIconColor : assistView.AssistStyle.NormalActionViewIconColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Colors.Transparent;
        }
    }

    /// <summary>
    /// Converts the dislike status of an item to a color using a SfAIAssistView style for value changed.
    /// </summary>
    internal class ActionDislikeIconColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // SfAIAssistView passed as parameter
            var assistView = parameter as SfAIAssistView;
            if (assistView == null || assistView.AssistStyle == null)
                return Colors.Transparent;

            // Show the "selected" color if disliked is explicitly false, otherwise show the normal color
            return (bool?)value == false ? assistView.AssistStyle.SelectedDislikeIconColor : assistView.AssistStyle.NormalActionViewIconColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Colors.Transparent;
        }
    }

    /// <summary>
    /// Converts whether the action icons are enabled to their glyph colour using a SfAIAssistView style.
    /// </summary>
    internal class ActionIconColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // SfAIAssistView passed as parameter
            var assistView = parameter as SfAIAssistView;
            if (assistView == null || assistView.AssistStyle == null)
                return Colors.Transparent;

            // A disabled icon shows the normal colour at half strength.
            return (bool?)value == false ? assistView.AssistStyle.NormalActionViewIconColor.MultiplyAlpha(0.5f) : assistView.AssistStyle.NormalActionViewIconColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Colors.Transparent;
        }
    }

    /// <summary>
    /// Converts the like status of an item to a specific unicode character for font icons.
    /// </summary>
    internal class ActionIconConverter : IValueConverter
    {
        private const string LikeSelected = "\uE7A6";
        private const string LikeNotSelected = "\uE7A3";
        private const string DislikeSelected = "\uE7A7";
        private const string DislikeNotSelected = "\uE7A4";

        /// <summary>
        /// Converts the like status of an item to a specific unicode character for font icons.
        /// </summary>
        /// <param name="value">The value to be converted (expected to be a nullable boolean representing the like status).</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">A parameter that specifies whether to convert for 'Like' or 'Dislike'.</param>
        /// <param name="culture">The culture to be used in the converter.</param>
        /// <returns>
        /// A unicode string representing the appropriate icon based on the like status and the specified parameter.
        /// Returns null if the parameter is not provided or is invalid.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter selects the glyph pair; without it the binding receives null and the
            // label text is cleared.
            if (parameter is not string iconType || string.IsNullOrEmpty(iconType))
            {
                // Invalid parameter, return null
                return null;
            }

            var isLiked = (bool?)value;

            // Any parameter other than "Like", not just "Dislike", takes the dislike branch.
            if (iconType == "Like")
            {
                return isLiked == true ? LikeSelected : LikeNotSelected;
            }
            else // iconType == "Dislike"
            {
                return isLiked == false ? DislikeSelected : DislikeNotSelected;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Converts the image width of the assist image item.
    /// </summary>
    internal class ImageMessageWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && parameter is SfBorder border && border.BindingContext is AssistImageItem assistImageItem)
            {
                if (assistImageItem != null && assistImageItem.Source != null)
                {
                    // A zero width means no size was given, so a platform default is used: 250 +
                    // 18 = 268 on Android and iOS, 340 + 18 = 358 elsewhere.
                    if (assistImageItem.Size.Width == 0)
                    {
                        return DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS ? DefaultImageWidthMobile + ImageMessagePadding : DefaultImageWidthWindow + ImageMessagePadding;
                    }

                    // The 18-unit padding is added so the border around the image is wider than
                    // the image itself.
                    return assistImageItem.Size.Width + ImageMessagePadding;
                }
                else
                {
                    // -1 leaves the width unset for the MAUI layout, letting the view size itself.
                    return -1;
                }
            }
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 0;
        }
    }

    /// <summary>
    /// Converts the orientation of the suggestions view.
    /// </summary>
    internal class SuggestionViewOrientationConverter : IValueConverter
    {
        /// <summary>
        /// Converts the orientation of the suggestions view.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If value is null, return Vertical orientation as default.
            if (value != null)
            {
                // Attempt to cast the value to SuggestionsOrientation. If the cast fails, it returns a default value
                if (value is SuggestionsOrientation orientation)
                {
                    // Any orientation other than Horizontal maps to Vertical, matching the null
                    // fallback below.
                    return orientation == SuggestionsOrientation.Horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical;
                }
            }
            return StackOrientation.Vertical;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return StackOrientation.Vertical;
        }
    }

    /// <summary>
    /// Converts a boolean value to determine the visibility of the TextMessageView.
    /// </summary>
    internal class TextMessageViewVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean value to determine the visibility of the TextMessageView.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Attempt to cast the value to a string.
            if (value != null)
            {
                // Check if the string is not null or empty to show the TextMessageView.
                if (value is string text)
                {
                    // An empty string hides the text view just like null, so items with only
                    // images or suggestions show no empty bubble.
                    return !string.IsNullOrEmpty(text);
                }
            }

            // Default to false when value is null or not a valid string.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// Converts a string value to determine the visibility of the Error.
    /// </summary>
    internal class ErrorMessageVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string? text = value as string;
            bool isVisible = !string.IsNullOrEmpty(text);

            // With parameter "invert" (any case) the result flips, letting the same converter show
            // one view on error and hide another.
            return string.Equals(parameter as string, "invert", StringComparison.OrdinalIgnoreCase)
                ? !isVisible
                : isVisible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null; // Typically not needed for visibility converters
        }
    }
}
