using System;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// Lets its content be zoomed with two fingers, around the point between them, never below its
    /// own size.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        private double _currentScale = 1;
        private double _startScale = 1;
        private double _xOffset;
        private double _yOffset;

        public PinchToZoomContainer()
        {
            var pinchGesture = new PinchGestureRecognizer();
            pinchGesture.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinchGesture);
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            switch (e.Status)
            {
                case GestureStatus.Started:
                    // The scale reached in earlier gestures is the starting point, so zoom
                    // accumulates across pinches.
                    _startScale = Content.Scale;
                    // A top-left anchor means translation is measured from the content's origin,
                    // which the offset maths below assumes.
                    Content.AnchorX = 0;
                    Content.AnchorY = 0;
                    break;
                case GestureStatus.Running:
                    // Each update's e.Scale is a small ratio, weighted by the starting scale. For
                    // example, start 2 and e.Scale 1.1 add 0.2. It is clamped at 1 so the content
                    // never shrinks below its own size.
                    _currentScale = Math.Max(1, _currentScale + (e.Scale - 1) * _startScale);
                    // The point between the fingers stays where it is on screen.
                    var renderedX = Content.X + _xOffset;
                    // The pinch point is expressed as a fraction of the content's scaled width; Y
                    // is handled the same way.
                    var originX = (e.ScaleOrigin.X * Width - renderedX) / (Content.Width * _startScale);
                    var renderedY = Content.Y + _yOffset;
                    var originY = (e.ScaleOrigin.Y * Height - renderedY) / (Content.Height * _startScale);
                    var targetX = _xOffset - (originX * Content.Width) * (_currentScale - _startScale);
                    var targetY = _yOffset - (originY * Content.Height) * (_currentScale - _startScale);
                    // Translation stays between -(size × (scale − 1)) and 0, so no edge pulls
                    // inside the container. For example, width 300 at scale 2 allows -300 to 0.
                    Content.TranslationX = Math.Min(0, Math.Max(targetX, -Content.Width * (_currentScale - 1)));
                    Content.TranslationY = Math.Min(0, Math.Max(targetY, -Content.Height * (_currentScale - 1)));
                    Content.Scale = _currentScale;
                    break;
                case GestureStatus.Completed:
                    // Offsets are saved only when a pinch completes; a cancelled pinch leaves the
                    // previous ones.
                    _xOffset = Content.TranslationX;
                    _yOffset = Content.TranslationY;
                    break;
            }
        }
    }
}
