using System.Collections.Generic;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using Prism.Navigation;
using Xamarin.Forms.Platform.Android;
using pelrivik.Tests;
using Xunit;

namespace pelrivik.UserProfileModule.Tests
{
    public class OtpAndPinTests : AppTest
    {
        [Fact]
        public void Log_in_with_a_cell_number_takes_the_texted_code_and_a_wrong_code_is_refused()
        {
            // Set before Start because no log in in this test stores it.
            SheshaAppSettings.BackendUrl = "http://backend.example";
            Start("Navigation/LoginWithCellNumberPage");
            Screen.Do("type MobileNumber 0821234567");
            Assert.Contains("Verification", Screen.Do("tap Login"));

            // A wrong code shows the error and keeps the page, so the right code can be typed
            // next.
            Screen.Do("type \"enter code\" 0000");
            Assert.Contains("(error: Unable to Verify Code)", Screen.Do("tap Confirm"));
            // SentCode reads the code the backend sent to the number.
            Screen.Do($"type \"enter code\" {SentCode()}");

            Assert.Contains("Home ==", Screen.Do("tap Confirm"));
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
            Assert.Equal(7, SheshaAppSettings.UserId);
        }

        [Fact]
        public void The_code_in_a_received_sms_is_submitted_by_itself()
        {
            SheshaAppSettings.BackendUrl = "http://backend.example";
            Start("Navigation/ConfirmOtpPage?mobileNumber=0821234567");
            // Opening the page by URL sends no code, so one is requested here, on the main thread
            // like the app's own calls.
            MainThread.Run(() => App.Container.Resolve<Services.IAuthenticationService>().OtpSignAsync("0821234567"));

            // The code is read out of the text and submitted without tapping Confirm.
            var home = Screen.Do($"sms Your verification code is {SentCode()}");

            Assert.Contains("Home ==", home);
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
            // A text that isn't a verification code must not start a verify attempt.
            Assert.DoesNotContain("Unable to Verify Code", Screen.Do("sms Your parcel code is 4321"));
        }

        [Fact]
        public void Pin_confirmation_lets_the_right_pin_through_and_its_back_button_logs_out()
        {
            LogIn();
            SheshaAppSettings.Pin = "2468";
            // The third argument asks Prism for modal navigation.
            MainThread.Run(() => App.NavigationService.NavigateAsync("PinConfirmationPage", null, true));

            Screen.Do("type \"Enter PIN\" 1111");
            Assert.Contains("(error: The pin that you entered does not match your registered pin)", Screen.Do("tap Continue"));
            Screen.Do("type \"Enter PIN\" 2468");
            Assert.Contains("Home ==", Screen.Do("tap Continue"));

            // Opened again to check its back button, which logs out instead of going back.
            MainThread.Run(() => App.NavigationService.NavigateAsync("PinConfirmationPage", null, true));
            Assert.Contains("== Login ==", Screen.Do("back"));
            Assert.Null(LocalSettingsHelper.LoggedInUser);
        }

        [Fact]
        public void Confirming_the_account_needs_a_site_and_goes_on_to_pin_creation()
        {
            Start();
            var employee = new Employee { Firstname = "Ann", Lastname = "Lee", Email = "ann@example.org", MobileNumber = "0821234567", ActiveRoleId = 2 };
            var posts = new List<OrganisationRole> { new OrganisationRole { RoleId = 1, RoleName = "Head office" }, new OrganisationRole { RoleId = 2, RoleName = "Depot" } };
            // The parameters are passed under the names the page reads: Employee and Posts.
            MainThread.Run(() => App.NavigationService.NavigateAsync("ConfirmAccountPage", new NavigationParameters { { "Employee", employee }, { "Posts", posts } }));

            Screen.Do("pick \"Select a site\" Head office");
            Assert.Contains("Pin Creation", Screen.Do("tap Submit"));
            // The chosen site's RoleId replaces the one passed in, so 2 becomes 1. The test sees
            // this because the same Employee object was handed over.
            Assert.Equal(1, employee.ActiveRoleId);
        }
    }
}
