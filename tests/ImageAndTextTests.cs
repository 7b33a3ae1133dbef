/*
 * Checks that image items stay in the list as themselves, inside a border sized to the image. It
 * also checks that message text is selectable on the platform TextBlock and uses the label's
 * highlight colour.
 */
using Syncfusion.Maui.AIAssistView.Helpers;
using static TestViews;

/// <summary>Image items and selectable message text.</summary>
public class ImageAndTextTests
{
    [Fact]
    public void ImageItemsShowAsThemselvesInABorderSizedToTheImage()
    {
        var view = NewView();
        IAssistItem[] images =
        [
            new AssistImageItem { Source = ImageSource.FromFile("chart.png"), Size = new Size(200, 100) },
            new AssistImageItem { Source = ImageSource.FromFile("chart.png") },
            new AssistImageItem(),
        ];
        foreach (var image in images)
            view.AssistItems.Add(image);

        Assert.Equal(images, Items(view));
        // The border of the sized image must be 18 wider than its 200 width. The unsized image
        // expects 358, and the item without a source expects -1, MAUI's unset WidthRequest.
        Assert.Equal([218d, 358d, -1d], ItemViews(view).Select(itemView => Find<SfBorder>(itemView).Single().WidthRequest));
    }

    [Fact]
    public void MessageTextIsSelectableOnThePlatformTextBlockWithTheHighlightColour()
    {
        var view = NewView();
        AddExchange(view);
        var label = (SelectableLabel)((ChatMessage)Items(view)[1]).TextContent![0];
        label.HighLightTextColor = Colors.Yellow;
        // TextBlockLabelHandler makes the label's platform view a TextBlock, so the checks read
        // the selection settings from that object.
        label.Handler = new StandIns.TextBlockLabelHandler();
        var textBlock = (Microsoft.UI.Xaml.Controls.TextBlock)label.Handler.PlatformView!;
        Assert.True(textBlock.IsTextSelectionEnabled);
        // ToWindowsColor splits Colors.Yellow into 8-bit channels (red 255, green 255, blue 0,
        // alpha 255) and passes them alpha first, which gives FromArgb(255, 255, 255, 0).
        Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 255, 0), textBlock.SelectionHighlightColor!.Color);
        // Changing the colour after the handler is attached must update the brush as well, here to
        // FromArgb(255, 0, 0, 255) for blue.
        label.HighLightTextColor = Colors.Blue;
        Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0, 255), textBlock.SelectionHighlightColor!.Color);
    }
}
