using System.IO;
using Newtonsoft.Json.Linq;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;
using pelrivik.Tests;
using Xunit;

namespace pelrivik.UserProfileModule.Tests
{
    public class LoginTests : AppTest
    {
        /// <summary>The phones the server sends push messages to.</summary>
        private static JArray Devices()
        {
            var path = Path.Combine(BackendFolder, "Device.json");
            return File.Exists(path) ? JArray.Parse(File.ReadAllText(path)) : new JArray();
        }

        [Fact]
        public void First_log_in_goes_through_the_terms_and_pin_creation_to_home()
        {
            // Without IsNotFirstUse, log in goes to the terms and then to PIN creation.
            Start();
            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password secret");
            var terms = Screen.Do("tap Login");
            Assert.Contains("[AGREE]", terms);

            Screen.Do("tap AGREE");
            Screen.Do("type \"Enter PIN\" 1234");
            Screen.Do("type \"Confirm PIN\" 4321");
            // Mismatched PINs keep the user on PIN creation, and only the confirmation is retyped
            // after.
            Assert.Contains("do not match", Screen.Do("tap Continue"));

            Screen.Do("type \"Confirm PIN\" 1234");
            Assert.Contains("Home ==", Screen.Do("tap Continue"));
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
            Assert.Equal("1234", SheshaAppSettings.Pin);
            Assert.Equal("http://backend.example", SheshaAppSettings.BackendUrl);
            Assert.Equal("Ann", SheshaAppSettings.GetUserInfo().Firstname);
            // Log in registers the phone for push messages under user 7.
            Assert.Contains(Devices(), d => (int)d["UserId"] == 7);
        }

        [Fact]
        public void Empty_fields_and_a_wrong_password_show_the_error_and_stay_on_the_page()
        {
            Start();
            // Empty fields and a wrong password give different errors, and both leave the user on
            // the login page.
            Assert.Contains("(error: Please fill in all fields to login)", Screen.Do("tap Login"));

            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password wrong");
            var refused = Screen.Do("tap Login");

            Assert.Contains("(error: Invalid username and/or password.)", refused);
            Assert.Contains("== Login ==", refused);
            Assert.False(LocalSettingsHelper.Get("Logged In", false));
        }

        [Fact]
        public void A_returning_user_goes_home_and_logout_ends_the_session()
        {
            // Set before Start so that log in skips the terms and PIN creation.
            SheshaAppSettings.IsNotFirstUse = true;
            Start();
            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password secret");
            Assert.Contains("Home ==", Screen.Do("tap Login"));

            // The same URL the sidebar footer uses, with a leading slash.
            Open("/Navigation/LoginPage?Logout=true");

            Assert.Contains("== Login ==", Screen.Render());
            Assert.Null(LocalSettingsHelper.LoggedInUser);
            // Logout resets first use, so the next log in goes through the terms again.
            Assert.False(SheshaAppSettings.IsNotFirstUse);
            Assert.Empty(Devices());
        }
    }
}
