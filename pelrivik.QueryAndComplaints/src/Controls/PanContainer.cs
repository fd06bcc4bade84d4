/*
 * Wraps one content view and moves it with the finger while a pan runs, then returns it to its
 * resting position when the gesture completes.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Controls
{
    public class PanContainer : ContentView
    {
        private double x, y;

        public PanContainer()
        {
            var panGesture = new PanGestureRecognizer();
            panGesture.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(panGesture);
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // TotalX and TotalY are offsets from where the pan began, so the content
                    // follows the finger relative to where it rests.
                    Content.TranslationX = e.TotalX;
                    Content.TranslationY = e.TotalY;
                    break;

                case GestureStatus.Completed:
                    // Translation is reset first, so x and y always receive zero here.
                    Content.TranslationX = 0;
                    Content.TranslationY = 0;
                    // Store the translation delta's of the wrapped user interface element.
                    x = Content.TranslationX;
                    y = Content.TranslationY;
                    break;
            }
        }
    }
}
