/*
 * Checks that the header and footer take their colours, fonts and texts from AssistStyle, and that
 * hiding either one changes the conversation's padding.
 */
using Syncfusion.Maui.AIAssistView.Helpers;
using static TestViews;

/// <summary>The header and footer of the assist view.</summary>
public class HeaderFooterTests
{
    [Fact]
    public void HeaderAndFooterFollowTheStyleAndCanBeHidden()
    {
        var view = NewView();
        view.AssistStyle = new AssistStyle { HeaderSubTitleColor = Colors.Red, FooterFontSize = 10, FooterFontFamily = "OpenSans", FooterLabelColor = Colors.Blue };
        var chat = Chat(view);
        var header = chat.Behavior.HeaderView;
        var footer = chat.Behavior.FooterView;

        // The header is expected to sit in a row whose first child is the avatar. Its labels must
        // be the chat's title, then a "Today" subtitle in the style's subtitle colour.
        var headerRow = (Layout)header.Parent;
        Assert.IsType<Syncfusion.Maui.Chat.RTL.Internals.AvatarView>(headerRow[0]);
        var headerLabels = Find<SfLabel>(header);
        Assert.Same(chat.HeaderTitle, headerLabels[0]);
        Assert.Equal(("Today", Colors.Red), (headerLabels[1].Text, headerLabels[1].TextColor));
        var disclaimer = Assert.IsType<SfLabel>(footer.Content);
        // The footer's disclaimer must be fully opaque and use the style's footer font size,
        // family and label colour.
        Assert.Equal((1d, 10d, "OpenSans", Colors.Blue), (disclaimer.Opacity, disclaimer.FontSize, disclaimer.FontFamily, disclaimer.TextColor));

        var container = (Grid)chat.Children[0];
        Assert.Equal(new Thickness(0), container.Padding);
        // Each hidden bar is expected to give way to 20 units of padding on its side. Hiding the
        // header gives a top of 20, hiding the footer as well gives (0, 20, 0, 20), and showing
        // both again returns the padding to zero with the disclaimer opaque.
        view.ShowHeaderView = false;
        Assert.False(header.IsVisible);
        Assert.Equal(new Thickness(0, 20, 0, 0), container.Padding);
        view.ShowFooterView = false;
        Assert.False(footer.IsVisible);
        Assert.Equal(new Thickness(0, 20, 0, 20), container.Padding);
        view.ShowHeaderView = view.ShowFooterView = true;
        Assert.True(header.IsVisible && footer.IsVisible && footer.Content.Opacity == 1);
        Assert.Equal(new Thickness(0), container.Padding);
    }
}
