using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Device;
using Newtonsoft.Json.Linq;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelrivik.Tests
{
    /// <summary>
    /// One test's phone: a fresh app data folder, the server stand-in (one per run, its data
    /// written afresh for each test and reached through HTTP_PROXY as the app reaches it), and the
    /// app booted as the device boots it (the Android head, App and its modules), its screen
    /// driven by commands. Each part's test project shares this file.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private static readonly Lazy<(string Url, string Folder)> Server = new Lazy<(string, string)>(() =>
        {
            var folder = Directory.CreateTempSubdirectory("pelrivik-backend-").FullName;
            var app = global::Backend.BackendServer.Build(0, folder);
            app.StartAsync().Wait();
            var url = app.Urls.First();
            Environment.SetEnvironmentVariable("HTTP_PROXY", url);
            return (url, folder);
        });

        protected readonly string AppFolder = Directory.CreateTempSubdirectory("pelrivik-phone-").FullName;
        protected readonly StringWriter ServerConsole = new StringWriter();
        private readonly TextWriter _console = Console.Out;
        protected Screen Screen;
        protected EmployeeApp.App App;

        protected AppTest()
        {
            foreach (var file in Directory.GetFiles(BackendFolder, "*", SearchOption.AllDirectories))
                File.Delete(file);
            WriteBackend("organisations.json", "[{'Domain':'example.org','BackendUrl':'http://backend.example','ApplicationId':1,'LogoUrl':'http://images.example/logo.png','Color1':'#3F51B5','Color2':'#FFFFFF','Color3':'#212121'}]");
            WriteBackend("users.json", "[{'Id':7,'UserId':7,'UserName':'ann','Password':'secret','Firstname':'Ann','Lastname':'Lee','Email':'ann@example.org','MobileNumber':'0821234567','CellPhone':'0821234567','CompanyName':'Example','Position':'Clerk','ImageId':0,'Validated':true,'ActiveRoleId':1,'Roles':[{'RoleId':1,'RoleName':'Staff'}],'TargetingFlag':1,'Domain':'example.org'}]");
            WriteBackend("ReferenceList.json", "[{'NameSpace':'smartservice','Name':'AreaOfInterest','Items':[{'Id':1,'Name':'Health'},{'Id':2,'Name':'Sport'},{'Id':4,'Name':'Music'}]}]");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", AppFolder);
            Console.SetOut(TextWriter.Synchronized(ServerConsole));
            Forms.Init(null, null);
            global::Android.App.Shade.Clear();
            while (Acr.UserDialogs.UserDialogs.Model.Top is Acr.UserDialogs.OpenDialog left)
                Acr.UserDialogs.UserDialogs.Model.Answer(left.Buttons.Last());
        }

        /// <summary>The modules the test's jobs need; App's catalog (ModuleLoaderSelection) must hold them.</summary>
        protected virtual IEnumerable<Type> Modules => new[] { typeof(UserProfileModule.UserProfileModule) };

        protected static string BackendFolder => Server.Value.Folder;

        protected static void WriteBackend(string file, string json) => File.WriteAllText(Path.Combine(BackendFolder, file), JToken.Parse(json).ToString());

        protected static JObject BackendUser(string userName) =>
            JArray.Parse(File.ReadAllText(Path.Combine(BackendFolder, "users.json"))).OfType<JObject>().Single(u => (string)u["UserName"] == userName);

        /// <summary>
        /// Boots the phone: the head starts App, which shows its first page (the login page when
        /// logged out). With a URI, the app then shows the page it names in place of that one.
        /// </summary>
        protected string Start(string uri = null)
        {
            _ = Server.Value;
            Screen = Phone.Start(AppFolder);
            App = (EmployeeApp.App)Screen.Application;
            foreach (var module in Modules)
                Assert.Contains(App.ModuleCatalog.Modules, m => m.ModuleType == module);
            if (uri != null)
                MainThread.Run(() => App.NavigationService.NavigateAsync("/" + uri.TrimStart('/')));
            return Screen.Render();
        }

        /// <summary>Logs Ann in on the login page as a returning user; the screen shows home.</summary>
        protected string LogIn()
        {
            SheshaAppSettings.IsNotFirstUse = true;
            Start();
            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password secret");
            return Screen.Do("tap Login");
        }

        /// <summary>Opens the page the URI names from where the app stands, as a tile or menu item does.</summary>
        protected string Open(string uri)
        {
            MainThread.Run(() => App.NavigationService.NavigateAsync(uri));
            return Screen.Render();
        }

        /// <summary>The code in the last SMS the server sent.</summary>
        protected string SentCode() => Regex.Matches(ServerConsole.ToString(), @"verification code is (\d{4})").Last().Groups[1].Value;

        public void Dispose()
        {
            Console.SetOut(_console);
            Directory.Delete(AppFolder, true);
        }
    }
}
