/*
 * Shows an incident's picture in a cell and picks the image source again whenever the bound
 * incident changes.
 */
using System;

using Xamarin.Forms;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Extensions;

namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public partial class IncidentCell : ContentView
    {
        public IncidentCell()
        {
            InitializeComponent();
            // Images are scaled down to the view's size and kept in the cache for 15 days.
            Image.DownsampleToViewSize = true;
            Image.CacheDuration = TimeSpan.FromDays(15);
        }

        protected override void OnBindingContextChanged()
        {
            try
            {
                var incident = BindingContext as Incident;

                // A null or non-Incident context clears the source.
                if (incident == null)
                {
                    Image.Source = null;
                    GC.Collect();
                }
            else
                {
                    string path = "report_placeholder.png";

                    // ImageId 0 keeps the bundled placeholder; any other value, such as 42, is
                    // turned into a URL by ToImageUrl.
                    if (incident.ImageId != 0)
                    {
                        path = incident.ImageId.ToImageUrl();
                    }
                    Image.Source = path;
                }
                base.OnBindingContextChanged();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
