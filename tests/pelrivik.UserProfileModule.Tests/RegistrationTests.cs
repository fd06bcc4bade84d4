using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;
using pelrivik.Tests;
using Xunit;

namespace pelrivik.UserProfileModule.Tests
{
    public class RegistrationTests : AppTest
    {
        /// <summary>
        /// Takes label and value pairs, and an odd count throws on the missing value. Labels are
        /// quoted so that ones with spaces stay whole.
        /// </summary>
        private void FillIn(params string[] fields)
        {
            for (var i = 0; i < fields.Length; i += 2)
                Screen.Do($"type \"{fields[i]}\" {fields[i + 1]}");
        }

        [Fact]
        public void Registering_creates_the_account_and_opens_the_log_in_with_it_after_mismatched_passwords_are_refused()
        {
            Start();
            Assert.Contains("Registration", Screen.Do("tap Don't have account?"));
            FillIn("Name", "Bob", "Surname", "Khumalo",
                "Email", "bob@example.org", "Cellphone", "0831112222", "Password", "pass1", "Confirm password", "pass2");

            // Mismatched passwords are refused, and only the confirmation is retyped after.
            Assert.Contains("The passwords do not match", Screen.Do("tap Register"));
            Screen.Do("answer OK");
            Screen.Do("type \"Confirm password\" pass1");
            var login = Screen.Do("tap Register");

            Assert.Contains("== Login ==", login);
            // The login page opens with the new email filled in.
            Assert.Contains("UserName: [bob@example.org]", login);
            Assert.Equal("Khumalo", (string)BackendUser("bob@example.org")["Lastname"]);
            Screen.Do("type Password pass1");
            // The new account's first log in goes to the terms.
            Assert.Contains("[AGREE]", Screen.Do("tap Login"));
        }

        [Fact]
        public void Zenrero_registration_logs_in_saves_the_chosen_interests_and_welcomes_the_user_home()
        {
            // Started on this page directly, without the login page.
            Start("ZenreroRegisterPage");
            FillIn("First name", "Cara", "Last name", "Moss", "Company name", "Example", "Email", "cara@example.org", "Cellphone", "0845556666");
            var interests = Screen.Do("tap Register");
            Assert.Contains("Health", interests);

            Screen.Do("tap Health");
            // The count follows the interests tapped.
            Assert.Contains("Interests (2)", Screen.Do("tap Music"));
            Assert.Contains("Continue", Screen.Do("tap Next"));
            Assert.Contains("Home ==", Screen.Do("tap Continue"));

            var user = BackendUser("cara@example.org");
            // The interests chosen are stored as one flags value.
            Assert.Equal(5, (int)user["AreaOfInterestFlags"]);
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
            Assert.Equal("0845556666", SheshaAppSettings.CellPhone);
        }

        [Fact]
        public void Sign_up_registers_logs_in_and_goes_on_to_pin_creation()
        {
            Start("Navigation/SignUpPage");
            FillIn("Username", "dan@example.org", "First Name", "Dan", "Lastname", "Roux", "Email", "dan@example.org", "Cellphone", "0827778888");

            // Sign up logs in as well, so it goes straight to PIN creation.
            Assert.Contains("Pin Creation", Screen.Do("tap Submit"));
            Assert.Equal("Dan", SheshaAppSettings.GetUserInfo().Firstname);
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
        }
    }
}
