/*
 * Shows a contact's photo in a reusable view, refreshing the image each time the bound object
 * changes and using a bundled placeholder image when the contact has no picture URL.
 */
using Xamarin.Forms;
using pelrivik.SmartService.MobileDTOs;
using System;
using Prism.Navigation;
using Prism.Services;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.Contacts.Views.Cells
{
    public partial class ContactViewCell : ContentView
    {
        public ContactViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            try{
                var item = BindingContext as Contact;
                if(item == null) { 
                    photo.Source = null;
                    GC.Collect();
                 } else {
                    string imageurl = "user_profile_padded.png";
                    if (!String.IsNullOrEmpty(item.PictureUrl))
                    {
                        imageurl = item.PictureUrl;
                    }
                    photo.Source = imageurl;
                 }
                base.OnBindingContextChanged();
            } catch (Exception ex){
                // Any exception during the binding update, including one from the base call, is
                // reported to App Center and not rethrown.
                Crashes.TrackError(ex);
            }
            
        }
    }
}
