// Stand-ins for the Windows UI text block that SelectableLabel reaches through its handler on Windows,
// its brush and colour conversion, and a label handler whose platform view is that text block.
namespace Microsoft.UI.Xaml.Controls
{
    /// <summary>The platform's text view.</summary>
    public class TextBlock
    {
        /// <summary>Gets or sets a value indicating whether the text can be selected.</summary>
        public bool IsTextSelectionEnabled { get; set; }

        /// <summary>Gets or sets the brush of selected text.</summary>
        public Media.SolidColorBrush? SelectionHighlightColor { get; set; }
    }
}

namespace Microsoft.UI.Xaml.Media
{
    /// <summary>A brush of one platform colour.</summary>
    public class SolidColorBrush(System.Drawing.Color color)
    {
        /// <summary>Gets the brush's colour.</summary>
        public System.Drawing.Color Color { get; } = color;
    }
}

namespace Microsoft.Maui.Platform
{
    /// <summary>Converts MAUI colours to the platform's.</summary>
    public static class WindowsColorExtensions
    {
        /// <summary>Gives the colour as the platform holds it, in 8-bit channels.</summary>
        public static System.Drawing.Color ToWindowsColor(this Color color)
        {
            color.ToRgba(out byte red, out byte green, out byte blue, out byte alpha);
            return System.Drawing.Color.FromArgb(alpha, red, green, blue);
        }
    }
}

namespace StandIns
{
    /// <summary>A label handler whose platform view is the platform's text block.</summary>
    public class TextBlockLabelHandler : Microsoft.Maui.Handlers.LabelHandler
    {
        /// <inheritdoc/>
        protected override object CreatePlatformView() => new Microsoft.UI.Xaml.Controls.TextBlock();
    }
}
