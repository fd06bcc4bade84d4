/*
 * Lets the user drag the wrapped content with a pan gesture, then snaps it back when the gesture
 * ends. The constructor wires a pan recognizer whose updates move Content; on completion,
 * translation resets to zero and the fields store that zero.
 */
using Xamarin.Forms;

namespace pelrivik.Statics.Controls
{
    /// <summary>
    /// Pan container.
    /// </summary>
    public class PanContainer : ContentView
    {
        private double _x;
        private double _y;

        public PanContainer()
        {
            var panGesture = new PanGestureRecognizer();
            panGesture.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(panGesture);
        }

        /// <summary>
        /// Raises the pan updated event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:

                    // TotalX and TotalY are cumulative since the pan began, so they are assigned
                    // rather than added; a drag of 30 then 50 places content at 50.
                    Content.TranslationX = e.TotalX;
                    Content.TranslationY = e.TotalY;

                    break;

                case GestureStatus.Completed:

                    Content.TranslationX = 0;
                    Content.TranslationY = 0;
                    _x = Content.TranslationX;
                    _y = Content.TranslationY;

                    break;
            }
        }
	}
}
