using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the action icon view used in the AI assist view.
    /// This class provides handling for tap, touch gestures, and hover/pressed visual feedback.
    /// </summary>
    internal class ActionIconView : SfContentView, ITouchListener, ITapGestureListener
    {
        #region Fields

        // Holds the reference to the parent AssistViewChat instance.
        private AssistViewChat? chat;

        // Indicates whether the pointer is currently hovering over the view.
        private bool isHover = false;

        // Indicates whether the view is currently being pressed.
        private bool isPressed = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionIconView"/> class.
        /// </summary>
        public ActionIconView()
        {
            // Set the default width and height for the action icon.
            HeightRequest = 40;
            // Overrides the 40x40 default when the footer template sets 30x30 on each button, so
            // this size holds only for icons created elsewhere.
            WidthRequest = 40;
            // The highlight is painted below the content so the glyph label added as a child stays
            // visible on top of the filled rectangle.
            DrawingOrder = DrawingOrder.BelowContent;

            // Attach touch and tap gesture listeners to handle user interactions.
            this.AddTouchListener(this);
            // The same instance registers as both touch and tap listener, so one press yields
            // OnTouch calls and, on completion, an OnTap call.
            this.AddGestureListener(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Sets the associated chat instance for this view.
        /// </summary>
        /// <param name="sfchat">The AssistViewChat instance.</param>
        internal void SetProperties(AssistViewChat sfchat)
        {
            // Until this is called, taps are ignored and no highlight is drawn, because both paths
            // return early when chat is null.
            this.chat = sfchat;
        }

        #endregion

        #region ITouchListener Implementation

        /// <summary>
        /// Gets a value indicating whether the touch event is handled by this view.
        /// </summary>
        bool IGestureListener.IsTouchHandled
        {
            get
            {
                // Always claiming the touch keeps the gesture from reaching the list item
                // underneath, so tapping an action icon does not also act as a tap on the message.
                return true;
            }
        }

        /// <summary>
        /// Handles touch events for the action icon view, including hover and pressed states.
        /// </summary>
        /// <param name="e">Pointer event arguments.</param>
        public void OnTouch(PointerEventArgs e)
        {
            // If the send icon of the parent chat is not enabled, do nothing.
            if (this.chat != null && !this.chat.InputView.EnableSendIcon)
            {
                // While the send icon is disabled, hover and pressed states are frozen and the
                // view is not redrawn, so a state set earlier stays until sending is enabled
                // again.
                return;
            }

            // Released and Cancelled clear isPressed, so the pressed fill ends with the touch.
            if (e.Action == PointerActions.Released)
            {
                // When the pointer is released over the view, set hover state.
                isHover = true;
                isPressed = false;
            }
            else if (e.Action == PointerActions.Exited)
            {
                // When the pointer exits the view, clear hover state.
                isHover = false;
            }
            else if (e.Action == PointerActions.Pressed)
            {
                // When the view is pressed, set pressed state.
                isPressed = true;
            }
            else if (e.Action == PointerActions.Cancelled)
            {
                // When the pointer is cancelled, clear both hover and pressed states.
                isPressed = false;
                isHover = false;
            }

            // Redraw the view to reflect the current state.
            InvalidateDrawable();
        }
        #endregion

        #region ITapGestureListener Implementation

        /// <summary>
        /// Handles the tap event for the action icon view.
        /// </summary>
        /// <param name="e">Tap event arguments.</param>
        public void OnTap(TapEventArgs e)
        {
            // If the parent chat is set, notify it of the tap event.
            if (this.chat != null)
            {
                // StyleId ("LikeIcon", "DislikeIcon", "CopyIcon", "RegenerateIcon") is how the
                // assist view tells the actions apart, so renaming a StyleId changes which action
                // runs. A binding context that is not an IAssistItem is passed on as null.
                this.chat.AssistView.OnActionViewTapped(this.StyleId, this.BindingContext as IAssistItem);

            }
        }

        #endregion

        #region Drawing Methods

        /// <summary>
        /// Draws the action icon view, including hover and pressed highlights.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="dirtyRect">The dirty rectangle area.</param>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // Hover is drawn first and pressed second over the same rectangle, so when pressed the
            // pressed colour wins; when not pressed the second pass draws nothing and the hover
            // colour stays.
            DrawHoverHighlight(canvas, dirtyRect);

            DrawPressedHighlight(canvas, dirtyRect);

        }

        /// <summary>
        /// Draws the hover highlight for the action icon view.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="rectF">The rectangle area.</param>
        private void DrawHoverHighlight(ICanvas canvas, RectF rectF)
        {
            // Only draw if the view is enabled and style is available.
            if (this.chat == null || this.chat?.AssistStyle == null || this.IsEnabled == false)
            {
                // A disabled view draws nothing at all, not even the normal background.
                return;
            }

            var assistStyle = this.chat.AssistStyle;
            if (this.isHover)
            {
                canvas.FillColor = assistStyle.HoverActionViewBackground;
            }
            else
            {
                canvas.FillColor = assistStyle.NormalActionViewBackground;
            }
            // Corner radius 4 is shared with the pressed fill so the two layers cover exactly the
            // same shape.
            canvas.FillRoundedRectangle(rectF, 4);
        }

        /// <summary>
        /// Draws the pressed highlight for the action icon view.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="rectF">The rectangle area.</param>
        private void DrawPressedHighlight(ICanvas canvas, RectF rectF)
        {
            // Only draw if the view is enabled and style is available.
            if (this.chat == null || this.chat?.AssistStyle == null || this.IsEnabled == false)
            {
                return;
            }

            var assistStyle = this.chat.AssistStyle;
            if (this.isPressed)
            {
                canvas.FillColor = assistStyle.PressedActionViewBackground;
                canvas.FillRoundedRectangle(rectF, 4);
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents a content view that listens for tap gestures and forwards them to <see cref="OnTapped"/>.
    /// </summary>
    internal class GestureListenerExt : ContentView, ITouchListener, ITapGestureListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GestureListenerExt"/> class.
        /// </summary>
        internal GestureListenerExt()
        {
            // Only a gesture listener is added here, not a touch listener, so OnTouch is never fed
            // by this registration; subclasses react through OnTapped.
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Gets a value indicating whether the touch event is handled by this view.
        /// </summary>
        bool IGestureListener.IsTouchHandled
        {
            get
            {
                // Claiming touches keeps taps on this view from propagating to parent gesture
                // handlers.
                return true;
            }
        }

        /// <summary>
        /// Handles the tap event by invoking <see cref="OnTapped"/>.
        /// </summary>
        /// <param name="e">Tap event arguments.</param>
        public void OnTap(TapEventArgs e)
        {
            // Subclasses override OnTapped; the base implementation does nothing.
            OnTapped();
        }

        /// <summary>
        /// Handles touch events. No action is performed.
        /// </summary>
        /// <param name="e">Pointer event arguments.</param>
        public void OnTouch(PointerEventArgs e)
        {
        }

        /// <summary>
        /// Called when the view is tapped.
        /// </summary>
        internal virtual void OnTapped()
        {
        }
    }
}
