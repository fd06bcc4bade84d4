/*
 * Incident details page that, on iOS only, adds camera and comment toolbar buttons bound to the
 * view model's commands. It also makes the main image tappable, broadcasting a showImage message
 * through MessagingService when the image is tapped.
 */
using System.Linq;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.SmartService.MobileDTOs;
using Xamarin.Forms;
using pelrivik.XamUtils.Controls;
using FormsToolkit;
using pelrivik.QueryAndComplaints.Models;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class IncidentDetailsPage : IncidentDetailsPageBase
    {
        public static bool IsIncidentsCleared = false;
        public IncidentDetailsPage()
        {
            InitializeComponent();

          
            if (Device.RuntimePlatform=="iOS")
            {


                var cameraBtn = new ToolbarItem
                {
                    Icon = "fa_camera.png",

                    Order = ToolbarItemOrder.Primary
                };

              

                // The binding resolves CameraTappedCommand against the page's binding context, and
                // CommentCommand below is resolved the same way.
                cameraBtn.SetBinding(ToolbarItem.CommandProperty, new Binding("CameraTappedCommand"));


                var commentBtn = new ToolbarItem
                {
                    Icon = "fa_comment.png",

                    Order = ToolbarItemOrder.Primary
                };

              
                commentBtn.SetBinding(ToolbarItem.CommandProperty, new Binding("CommentCommand"));

                ToolbarItems.Add(cameraBtn);
                ToolbarItems.Add(commentBtn);
            }

          

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

         
            photoGallery.IsVisible = false; 
           

            if (Device.OS == TargetPlatform.iOS)
            {
                MainPictureTappedDisplay();
            }
            photoGallery.IsVisible = true;
        }
        private void MainPictureTappedDisplay()
        {
            // OnAppearing runs on every visit, so this guard stops a second tap recognizer from
            // being added to masterImage.
            if (masterImage.GestureRecognizers.Any()) return;

            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                Command = new Command(tappedImage)
            };

            if (Device.OS == TargetPlatform.iOS)
            {
                masterImage.GestureRecognizers.Add(tapGestureRecognizer);
            }

         


        }

        private void tappedImage(object obj)
        {
            // Sends only the message name with no payload; whatever subscribes to showImage
            // handles the tap.
            MessagingService.Current.SendMessage("showImage");

        }
      
    }


  
}
