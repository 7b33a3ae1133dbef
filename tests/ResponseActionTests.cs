/*
 * Checks the four action icons under a response: tapping them likes, dislikes, copies and
 * regenerates, and touching them changes the background they draw. Each test adds an exchange
 * through AddExchange and reads the incoming message's icons from its item view. The copy test
 * installs InMemoryClipboard first so that the copied text can be read back. The highlight test
 * draws through RecordingCanvas to see which fill colours the icon uses.
 */
using System.Reflection;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;
using static TestViews;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

/// <summary>The response actions and their highlight.</summary>
public class ResponseActionTests
{
    [Fact]
    public async Task TappedIconsLikeDislikeCopyAndRegenerate()
    {
        // Installed before the view is made, so that copying writes into memory rather than to a
        // platform clipboard.
        var clipboard = StandIns.InMemoryClipboard.Install();
        var view = NewView();
        AddExchange(view);
        view.AssistItems.Add(new AssistItem { Profile = new Profile { UserName = "Bot" }, IsIncoming = true, Text = "no footer" });
        var style = view.AssistStyle;
        // For the incoming item added without ShowAssistItemFooter, the container two levels above
        // its first icon must be hidden.
        Assert.False(((View)Find<ActionIconView>(ItemViews(view)[2])[0].Parent.Parent).IsVisible);
        var icons = Find<ActionIconView>(ItemViews(view)[1]);
        // The icons must come in this order, because the later indexes rely on it.
        Assert.Equal(["LikeIcon", "DislikeIcon", "CopyIcon", "RegenerateIcon"], icons.Select(icon => icon.StyleId));
        var message = (IncomingMessage)Items(view)[1];
        (string, Color) Glyph(int index) => Find<Label>(icons[index]).Select(label => (label.Text, label.TextColor)).Single();

        // Liking sets IsLiked to true and shows the like glyph in the selected like colour.
        // Disliking afterwards sets it to false and also returns the like glyph and its colour to
        // normal.
        icons[0].OnTap(new TapEventArgs());
        Assert.True(message.IsLiked);
        Assert.Equal(("\uE7A6", style.SelectedLikeIconColor), Glyph(0));
        icons[1].OnTap(new TapEventArgs());
        Assert.False(message.IsLiked);
        Assert.Equal(("\uE7A7", style.SelectedDislikeIconColor), Glyph(1));
        Assert.Equal(("\uE7A3", style.NormalActionViewIconColor), Glyph(0));
        icons[2].OnTap(new TapEventArgs());
        // Copy must put the response text "4" on the clipboard. The awaited read returns at once
        // because InMemoryClipboard completes synchronously.
        Assert.Equal("4", await clipboard.GetTextAsync());
        // Regenerate must leave DataRequestState at None and rebuild the response as a new
        // message, with the chat's Data matching the shown list.
        icons[3].OnTap(new TapEventArgs());
        Assert.Equal(DataRequestState.None, view.DataRequestState);
        Assert.NotSame(message, Items(view)[1]);
        Assert.Equal(Items(view), Chat(view).Data);
    }

    [Fact]
    public void CopyAndRegenerateGlyphsFollowTheInputView()
    {
        var view = NewView();
        AddExchange(view);
        // Skipping two icons selects the copy and regenerate icons, given the order checked in the
        // tap test.
        var glyphs = Find<ActionIconView>(ItemViews(view)[1]).Skip(2).Select(icon => Find<Label>(icon)[0]).ToList();
        var normal = view.AssistStyle.NormalActionViewIconColor;
        Assert.All(glyphs, glyph => Assert.Equal(normal, glyph.TextColor));
        // Disabling the input view must move both glyphs' colour away from the normal one.
        Chat(view).InputView.IsEnabled = false;
        Assert.All(glyphs, glyph => Assert.NotEqual(normal, glyph.TextColor));
    }

    [Fact]
    public void TouchesHighlightTheIconUntilSendingIsDisabled()
    {
        var view = NewView();
        AddExchange(view);
        var icon = Find<ActionIconView>(ItemViews(view)[1])[0];
        var style = view.AssistStyle;
        // Each call hands one pointer action to the icon, then draws the icon onto a fresh
        // recording canvas and returns only the fills from that draw.
        List<Color> TouchAndDraw(PointerActions action)
        {
            icon.OnTouch(new PointerEventArgs(action));
            var canvas = DispatchProxy.Create<ICanvas, RecordingCanvas>();
            ((IDrawable)icon).Draw(canvas, new RectF(0, 0, 30, 30));
            // DispatchProxy.Create returns an object derived from RecordingCanvas, so the cast
            // through object reaches its Fills.
            return ((RecordingCanvas)(object)canvas).Fills;
        }

        // A press may fill more than once, so only the last fill must be the pressed colour. A
        // release must fill once with the hover colour, and an exit once with the normal colour.
        Assert.Equal(style.PressedActionViewBackground, TouchAndDraw(PointerActions.Pressed)[^1]);
        Assert.Equal([style.HoverActionViewBackground], TouchAndDraw(PointerActions.Released));
        Assert.Equal([style.NormalActionViewBackground], TouchAndDraw(PointerActions.Exited));
        // With the send icon turned off, a press must draw only the normal background.
        Chat(view).InputView.EnableSendIcon = false;
        Assert.Equal([style.NormalActionViewBackground], TouchAndDraw(PointerActions.Pressed));
    }

    /// <summary>A canvas that records the colour of each rounded rectangle it fills.</summary>
    public class RecordingCanvas : DispatchProxy
    {
        /// <summary>
        /// Holds the colour last set through FillColor, so that each later rounded-rectangle fill
        /// is recorded with it.
        /// </summary>
        private Color? fill;

        public List<Color> Fills { get; } = [];

        /// <summary>
        /// Every ICanvas call on the proxy arrives here, matched by method name. Only the FillColor
        /// setter and FillRoundedRectangle are recorded; all other calls are ignored.
        /// </summary>
        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            if (method!.Name == "set_FillColor")
                fill = (Color)args![0]!;
            else if (method.Name == nameof(ICanvas.FillRoundedRectangle))
                Fills.Add(fill!);
            return null;
        }
    }
}
