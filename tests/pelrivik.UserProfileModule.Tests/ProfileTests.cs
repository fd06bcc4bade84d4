using System.IO;
using System.Linq;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms.Platform.Android;
using pelrivik.Tests;
using Xunit;

namespace pelrivik.UserProfileModule.Tests
{
    public class ProfileTests : AppTest
    {
        /// <summary>
        /// The photo goes in AppFolder/DCIM, where the gallery answer "me.jpg" finds it.
        /// </summary>
        private void LogInWithAPhoto()
        {
            LogIn();
            Directory.CreateDirectory(Path.Combine(AppFolder, "DCIM"));
            File.WriteAllBytes(Path.Combine(AppFolder, "DCIM", "me.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
        }

        [Fact]
        public void The_profile_saves_edited_details_and_a_new_photo_on_the_backend_and_the_device()
        {
            LogInWithAPhoto();
            Open("Navigation/ProfilePage");
            Assert.Contains("Surname: [Lee]", Screen.Render());

            Screen.Do("type Surname Dlamini");
            Screen.Do("tap Image");
            Screen.Do("answer Choose from gallery");
            Screen.Do("answer me.jpg");
            // Update sends the surname and the photo together.
            Assert.Contains("Successfully updated", Screen.Do("tap Update"));
            Screen.Do("answer Ok");

            var user = BackendUser("ann");
            Assert.Equal("Dlamini", (string)user["Lastname"]);
            // A nonzero ImageId shows the photo was uploaded and linked to the user.
            Assert.NotEqual(0, (long)user["ImageId"]);
            // The device copy of the user info is updated too.
            Assert.Equal("Dlamini", SheshaAppSettings.GetUserInfo().Lastname);
        }

        [Fact]
        public void The_settings_page_uploads_the_chosen_photo_and_returns_home()
        {
            LogInWithAPhoto();
            Open("Navigation/SettingsPage");
            Screen.Do("tap Change photo");
            Screen.Do("answer Choose from gallery");
            Screen.Do("answer me.jpg");

            Assert.Contains("Successfully updated", Screen.Do("tap Update"));
            // Dismissing the success dialog returns home.
            Assert.Contains("Home ==", Screen.Do("answer OK"));
            Assert.NotEqual(0, (long)BackendUser("ann")["ImageId"]);
        }

        [Fact]
        public void The_shell_shows_profile_in_the_side_menu_and_logout_at_its_foot()
        {
            // A bare container is enough, since the sidebar items need nothing registered.
            var module = new UserProfileModule(new Microsoft.Practices.Unity.UnityContainer());

            Assert.Equal("Navigation/ProfilePage", module.GetSidebarItems(SidebarSectionType.Menu, null).Single().Url);
            Assert.Equal("Navigation/LoginPage?Logout=true", module.GetSidebarItems(SidebarSectionType.Footer, null).Single().Url);
            // The module adds nothing to the icon section.
            Assert.Empty(module.GetSidebarItems(SidebarSectionType.Icon, null));
        }
    }
}
