using System;
using System.ComponentModel;
using System.Diagnostics;
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.Views
{
       public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            Debug.WriteLine($"{DateTime.Now} Initialize LoginPage");
            // Any exception from InitializeComponent or the logo choice is swallowed, so the
            // TextChanged handler below is still attached.
            try
            {
                InitializeComponent();

                // The logo follows the configured user: FENDELIO gets its own image, every other
                // value the Mirirex image.
                if (ApplicationConstants.User.Equals(ApplicationConstants.FENDELIO))
                {

                    ffimageloading.Source = Constant.FENDELIOImagePath;
                }
                else
                {
                    ffimageloading.Source = Constant.MirirexImagePath;
                }
                LogInBtn.PropertyChanged += LogInBtn_PropertyChanged;
            }
            catch (Exception)
            { }
            UserName.TextChanged += UserName_TextChanged;
        }

        private void UserName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(UserName.Text))  return;

            if (UserName.Text.Contains(" "))
                UserName.Text = UserName.Text.Substring(0, UserName.Text.IndexOf(" "));

        }

        private void LogInBtn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           
        }
    }
}
