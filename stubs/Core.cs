// Stand-in for the outside core controls library that the chat files import (base view, chip group,
// touch and tap listeners, drawing order); no registry here serves it. Touches and taps are handed on to
// MAUI's own gesture recognizers, and drawing to a GraphicsView.
namespace Syncfusion.Maui.Core
{
    using Syncfusion.Maui.Graphics.Internals;

    /// <summary>A grid-based view that can draw a layer of its own under its content.</summary>
    public class SfContentView : Grid, IDrawable
    {
        /// <summary>The layer that draws the view, made when the drawing order asks for one.</summary>
        private GraphicsView? drawingView;

        /// <summary>Gets or sets where the view's own drawing goes; below the content adds the drawing layer.</summary>
        public DrawingOrder DrawingOrder
        {
            get => field;
            set
            {
                field = value;
                if (value == DrawingOrder.BelowContent && this.drawingView == null)
                {
                    this.drawingView = new GraphicsView { Drawable = this };
                    this.Children.Insert(0, this.drawingView);
                }
            }
        }

        /// <summary>Asks the host to draw the view's layer again.</summary>
        public void InvalidateDrawable() => this.drawingView?.Invalidate();

        /// <summary>Measures and arranges the view again.</summary>
        public void InvalidateLayout() => this.InvalidateMeasure();

        /// <summary>Called once the view's parts are in place; the base view has none to apply.</summary>
        public virtual void OnApplyTemplate()
        {
        }

        /// <summary>Draws the view's own layer.</summary>
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect) => this.OnDraw(canvas, dirtyRect);
    }

    /// <summary>A group of chips shown in its chip layout.</summary>
    public class SfChipGroup : ContentView
    {
        /// <summary>Initializes a new chip group that wraps its chips in rows.</summary>
        public SfChipGroup() => this.ChipLayout = new FlexLayout { Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap };

        /// <summary>Gets or sets the layout that holds the chips.</summary>
        public Layout ChipLayout { get => (Layout)this.Content; set => this.Content = value; }

        /// <summary>Gets or sets the space kept around each chip.</summary>
        public Thickness ChipPadding { get; set; }

        /// <summary>Gets or sets the chips' background.</summary>
        public Color? ChipBackground { get; set; }

        /// <summary>Gets or sets the chips' corner radius.</summary>
        public CornerRadius ChipCornerRadius { get; set; }

        /// <summary>Gets or sets the chips' text colour.</summary>
        public Color? ChipTextColor { get; set; }

        /// <summary>Gets or sets the chips' outline colour.</summary>
        public Color? ChipStrokeColor { get; set; }

        /// <summary>Gets or sets the chips' outline thickness.</summary>
        public double ChipStrokeThickness { get; set; }

        /// <summary>Replaces the chips with one chip per label in the given layout, styled by this group.</summary>
        public void SetChildren(Layout layout)
        {
            this.ChipLayout.Clear();
            foreach (var label in layout.OfType<Label>())
            {
                this.ChipLayout.Add(new Border
                {
                    BackgroundColor = this.ChipBackground,
                    Stroke = this.ChipStrokeColor,
                    StrokeThickness = this.ChipStrokeThickness,
                    StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = this.ChipCornerRadius },
                    Margin = this.ChipPadding,
                    Content = new Label { Text = label.Text, TextColor = this.ChipTextColor },
                });
            }
        }
    }
}

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for a view's touches or gestures.</summary>
    public interface IGestureListener
    {
        /// <summary>Gets a value indicating whether the listener claims the touch.</summary>
        bool IsTouchHandled { get; }
    }

    /// <summary>A listener for a view's pointer touches.</summary>
    public interface ITouchListener : IGestureListener
    {
        /// <summary>Called for each pointer action on the view.</summary>
        void OnTouch(PointerEventArgs e);
    }

    /// <summary>A listener for taps on a view.</summary>
    public interface ITapGestureListener : IGestureListener
    {
        /// <summary>Called when the view is tapped.</summary>
        void OnTap(TapEventArgs e);
    }

    /// <summary>The pointer actions a touch listener is told of.</summary>
    public enum PointerActions
    {
        /// <summary>The pointer went down on the view.</summary>
        Pressed,

        /// <summary>The pointer went up over the view.</summary>
        Released,

        /// <summary>The pointer left the view.</summary>
        Exited,

        /// <summary>The touch was taken away from the view.</summary>
        Cancelled,
    }

    /// <summary>Describes one pointer action.</summary>
    public class PointerEventArgs(PointerActions action) : EventArgs
    {
        /// <summary>Gets the pointer action.</summary>
        public PointerActions Action { get; } = action;
    }

    /// <summary>Describes a tap.</summary>
    public class TapEventArgs : EventArgs
    {
    }

    /// <summary>Joins touch and tap listeners to a view through MAUI's gesture recognizers.</summary>
    public static class GestureListenerExtensions
    {
        /// <summary>Hands the view's pointer presses, releases and exits to the listener.</summary>
        public static void AddTouchListener(this View view, ITouchListener listener)
        {
            var pointer = new PointerGestureRecognizer();
            pointer.PointerPressed += (sender, e) => listener.OnTouch(new PointerEventArgs(PointerActions.Pressed));
            pointer.PointerReleased += (sender, e) => listener.OnTouch(new PointerEventArgs(PointerActions.Released));
            pointer.PointerExited += (sender, e) => listener.OnTouch(new PointerEventArgs(PointerActions.Exited));
            view.GestureRecognizers.Add(pointer);
        }

        /// <summary>Hands the view's taps to the listener, when it listens for taps.</summary>
        public static void AddGestureListener(this View view, IGestureListener listener)
        {
            if (listener is ITapGestureListener tapListener)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => tapListener.OnTap(new TapEventArgs());
                view.GestureRecognizers.Add(tap);
            }
        }
    }
}

namespace Syncfusion.Maui.Graphics.Internals
{
    /// <summary>Where a view's own drawing goes relative to its content.</summary>
    public enum DrawingOrder
    {
        /// <summary>The view draws nothing of its own.</summary>
        NoDraw,

        /// <summary>The view's drawing lies under its content.</summary>
        BelowContent,
    }
}
