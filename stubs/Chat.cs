// Stand-in for the outside chat library that the chat files import (the message author, its value
// converters and avatar views); no registry here serves it.
namespace Syncfusion.Maui.Chat
{
    /// <summary>The sender of a message.</summary>
    public class Author
    {
        /// <summary>Gets or sets the sender's name.</summary>
        public string? Name { get; set; }

        /// <summary>Gets or sets the sender's picture.</summary>
        public ImageSource? Avatar { get; set; }
    }
}

namespace Syncfusion.Maui.Chat.Internals
{
    using System.Globalization;
    using Microsoft.Maui.Controls.Shapes;
    using Syncfusion.Maui.ListView;

    /// <summary>Converts a message's date and time to its time text.</summary>
    public class ChatValueConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => (value as DateTime?)?.ToString("t", culture);

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Converts an author to the round shape of its picture.</summary>
    public class StrokeShapeConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is Author ? new Ellipse() : null;

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Converts an author to its picture.</summary>
    public class MessageImageConverter : IValueConverter
    {
        /// <summary>Gets or sets the list whose messages the pictures belong to.</summary>
        public SfListView? ListView { get; set; }

        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => (value as Author)?.Avatar;

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Gives the text colour that reads on the background of the avatar view passed as parameter.</summary>
    public class AvatarContentTextColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            parameter is VisualElement { BackgroundColor: Color background } && background.GetLuminosity() < 0.5f ? Colors.White : Colors.Black;

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

namespace Syncfusion.Maui.Chat.RTL.Internals
{
    /// <summary>An avatar whose content is made from its content template.</summary>
    public class AvatarView : ContentView
    {
        /// <summary>Gets or sets the template that fills the avatar.</summary>
        public DataTemplate? ContentTemplate
        {
            get => field;
            set
            {
                field = value;
                this.Content = value?.CreateContent() as View;
            }
        }
    }

    /// <summary>A round picture of a message's sender.</summary>
    public class SfCirclePictureView : Border
    {
        /// <summary>Identifies the picture shown.</summary>
        public static readonly BindableProperty DVisualProperty = BindableProperty.Create("DVisual", typeof(ImageSource), typeof(SfCirclePictureView),
            propertyChanged: (bindable, oldValue, newValue) => ((Border)bindable).Content = newValue is ImageSource source ? new Image { Source = source } : null);
    }
}
