using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Akavache;
using Microsoft.Practices.Unity;
using Newtonsoft.Json.Linq;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Prism.Modularity;
using Prism.Unity;
using SQLite.Net.Async;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelrivik.Tests
{
    /// <summary>
    /// One test's phone: a fresh app data folder, the server stand-in (one per run, its data
    /// written afresh for each test and reached through HTTP_PROXY as the app reaches it), and the
    /// app composed as App composes it, with UserProfileModule and the modules a test names in its
    /// module catalog. Each part's test project shares this file.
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
        protected TestApp App;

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
            while (Acr.UserDialogs.UserDialogs.Model.Top is Acr.UserDialogs.OpenDialog left)
                Acr.UserDialogs.UserDialogs.Model.Answer(left.Buttons.Last());
        }

        /// <summary>The modules in the catalog, in ModuleLoaderSelection's order.</summary>
        protected virtual IEnumerable<Type> Modules => new[] { typeof(UserProfileModule.UserProfileModule) };

        protected static string BackendFolder => Server.Value.Folder;

        protected static void WriteBackend(string file, string json) => File.WriteAllText(Path.Combine(BackendFolder, file), JToken.Parse(json).ToString());

        protected static JObject BackendUser(string userName) =>
            JArray.Parse(File.ReadAllText(Path.Combine(BackendFolder, "users.json"))).OfType<JObject>().Single(u => (string)u["UserName"] == userName);

        /// <summary>
        /// Starts the app on the page the URI names, as App's OnInitialized navigates to its first page.
        /// </summary>
        protected string Start(string uri)
        {
            _ = Server.Value;
            TestApp.StartUri = uri;
            TestApp.Modules = Modules;
            MainThread.Run(() => App = new TestApp());
            Screen = new Screen(App);
            return Screen.Render();
        }

        /// <summary>Logs Ann in on the login page as a returning user; the screen shows home.</summary>
        protected string LogIn()
        {
            SheshaAppSettings.IsNotFirstUse = true;
            Start("Navigation/LoginPage");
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

    public class TestApp : PrismApplication
    {
        public static string StartUri;
        public static IEnumerable<Type> Modules;

        public TestApp() : base(new TestPlatform())
        {
        }

        public TestPlatform Platform => TestPlatform.Current;

        protected override void ConfigureModuleCatalog()
        {
            foreach (var module in Modules)
                ModuleCatalog.AddModule(new ModuleInfo { ModuleName = module.Name, ModuleType = module, InitializationMode = InitializationMode.WhenAvailable });
        }

        protected override void RegisterTypes()
        {
            Container.RegisterTypeForNavigation<NavigationPage>("Navigation");
            Container.RegisterTypeForNavigation<ShellPage>("AppMasterDetailPage");
            Container.RegisterTypeForNavigation<HomePage>("HomePage");
        }

        protected override void OnInitialized()
        {
            GlobalResources.Initialise();
            NavigationService.NavigateAsync(StartUri);
        }
    }

    /// <summary>The shell's master-detail and home pages, which the start brings.</summary>
    public class ShellPage : MasterDetailPage
    {
        public ShellPage() => Master = new ContentPage { Title = "Menu" };
    }

    public class HomePage : ContentPage
    {
        public HomePage() => Title = "Home";
    }

    /// <summary>
    /// What the phone's head registers before the modules start: the cache's name, the shared
    /// container, the database in the app's folder, and the device's push and SMS services (here,
    /// ones that record what they get).
    /// </summary>
    public class TestPlatform : IPlatformInitializer, IPushNotifications, ISmsReceiverService, ISQLite
    {
        public static TestPlatform Current;
        public int Registrations;
        public bool Listening;

        public void RegisterTypes(IUnityContainer container)
        {
            Current = this;
            BlobCache.ApplicationName = "EmployeeApp";
            ModuleLoader.Container = container;
            container.RegisterInstance<ISmsReceiverService>(this);
            container.RegisterInstance<ISQLite>(this);
            DependencyService.RegisterSingleton<IPushNotifications>(this);
        }

        public SQLiteAsyncConnection GetAsyncConnection(string dbName) =>
            new SQLiteAsyncConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), dbName));

        public void Register() => Registrations++;

        public void Unregister() => Registrations--;

        public Action<SmsMessageModel> MessageReceived { get; set; }

        public void StartService() => Listening = true;

        public void StopService() => Listening = false;

        public void Receive(string text) => MainThread.Run(() => MessageReceived(new SmsMessageModel { Message = text }));
    }
}
