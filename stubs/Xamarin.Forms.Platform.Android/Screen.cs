// Stand-in for the phone's display and keyboard (what the Forms renderers and Android's input
// are on a phone): Render prints the page on screen as text, Do carries out one typed command
// on the main thread and shows the result once the app is idle. Also sends the pages their
// Appearing and Disappearing as they come on and leave the screen, as the renderers do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Acr.UserDialogs;

namespace Xamarin.Forms.Platform.Android
{
    public sealed partial class Screen
    {
        private readonly Application _application;
        private List<Page> _shown = new List<Page>();
        private VisualElement _focused;
        private bool _closed;

        /// <summary>The application shown: the one given, else Application.Current.</summary>
        public Screen(Application application = null)
        {
            _application = application;
            if (Application != null)
                Application.PropertyChanged += OnApplicationChanged;
        }

        // A new main page replaces the whole screen, the modal pages over the old one too, as the
        // Android platform does when it is given a new page.
        private void OnApplicationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Application.MainPage))
                return;
            var proxy = typeof(Application).GetProperty("NavigationProxy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(sender);
            var modals = (Lazy<List<Page>>)typeof(Internals.NavigationProxy).GetField("_modalStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(proxy);
            if (modals.IsValueCreated)
                modals.Value.Clear();
        }

        /// <summary>Receives the JSON of a `push` command (the head sets it to its push receiver).</summary>
        public static Action<string> PushReceived { get; set; }

        /// <summary>Carries out a `beacon enter|exit <region>` command (the phone sets it to its beacon manager); answers a note when it cannot.</summary>
        public static Func<string, string> BeaconReported { get; set; }
        /// <summary>Receives the text of an `sms` command (the phone sets it to deliver the SMS to the app).</summary>
        public static Action<string> SmsReceived { get; set; }

        public Application Application => _application ?? Application.Current;

        public FormsAppCompatActivity Activity { get; internal set; }

        /// <summary>True after `quit` or once the app quit itself.</summary>
        public bool Closed => _closed;

        internal void Close() => _closed = true;

        /// <summary>The screen as text, once the app is idle.</summary>
        public string Render()
        {
            Settle();
            return MainThread.Run(Draw);
        }

        /// <summary>Carries out one command (see Help), waits until the app is idle and returns the screen, after a line starting with "!" when the command could not be done.</summary>
        public string Do(string command)
        {
            string note;
            try
            {
                Settle();
                note = MainThread.Run(() => Execute(command ?? ""));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"[screen] {command}: {ex}");
                note = $"! {ex.GetType().Name}: {ex.Message}";
            }
            if (_closed)
                return note ?? "";
            var screen = Render();
            return note == null ? screen : note + Environment.NewLine + screen;
        }

        /// <summary>Shows the screen, then reads commands one a line until `quit` or the end of input, showing the screen after each.</summary>
        public void RunConsole(TextReader input, TextWriter output)
        {
            output.WriteLine(Render());
            while (!_closed)
            {
                output.Write("> ");
                output.Flush();
                var line = input.ReadLine();
                if (line == null)
                    break;
                if (line.Trim().Length == 0)
                    continue;
                output.WriteLine(Do(line));
            }
            output.Flush();
        }

        private void Settle()
        {
            if (MainThread.IsMainThread)
            {
                SyncAppearing();
                return;
            }
            MainThread.WaitIdle();
            for (var i = 0; i < 20 && MainThread.Run(SyncAppearing); i++)
            {
            }
        }

        // The pages on screen: the main page (or the top modal page) down through its containers
        // (both sides of a master-detail page, as Android keeps the drawer attached), and popups.
        private List<Page> Displayed()
        {
            var pages = new List<Page>();
            var main = Application?.MainPage;
            if (main == null)
                return pages;
            AddChain(main.Navigation.ModalStack.LastOrDefault() ?? main, pages);
            foreach (var popup in Popups())
                AddChain(popup, pages);
            return pages;
        }

        private static void AddChain(Page page, List<Page> pages)
        {
            if (page == null || pages.Contains(page))
                return;
            pages.Add(page);
            if (page is MasterDetailPage md)
            {
                AddChain(md.Master, pages);
                AddChain(md.Detail, pages);
            }
            else if (page is IPageContainer<Page> container)
                AddChain(container.CurrentPage, pages);
        }

        private bool SyncAppearing()
        {
            var now = Displayed();
            var gone = _shown.Where(p => !now.Contains(p)).Reverse().ToList();
            var come = now.Where(p => !_shown.Contains(p)).ToList();
            _shown = now;
            foreach (var page in gone)
                Report(page.SendDisappearing);
            foreach (var page in come)
                Report(page.SendAppearing);
            if (gone.Count > 0)
                _focused = null;
            return gone.Count + come.Count > 0;
        }

        private static void Report(Action action)
        {
            try { action(); }
            catch (Exception ex) { Console.Error.WriteLine($"[screen] {action.Method.Name} failed: {ex}"); }
        }

        private string Draw()
        {
            var text = new StringBuilder();
            foreach (var node in Layers().SelectMany(l => l.Nodes).Where(n => n.Text != null))
                foreach (var line in node.Text.Split('\n'))
                    text.Append(' ', node.Depth * 2).AppendLine(line.TrimEnd('\r'));
            var model = UserDialogs.Model;
            var loading = model.LoadingTitle;
            if (loading != null)
                text.AppendLine(loading.Length == 0 ? "(loading)" : $"(loading: {loading})");
            foreach (var notice in model.TakeNotices())
                text.AppendLine($"({notice})");
            foreach (var toast in global::Android.Widget.Toast.TakeShown())
                text.AppendLine($"(toast: {toast})");
            foreach (var dialog in model.Open)
            {
                text.AppendLine($"+-- {dialog.Kind}{(string.IsNullOrEmpty(dialog.Title) ? "" : ": " + dialog.Title)}");
                foreach (var line in (dialog.Message ?? "").Split('\n').Where(l => l.Trim().Length > 0))
                    text.AppendLine("| " + line.TrimEnd('\r'));
                text.AppendLine("| " + string.Join(" ", dialog.Buttons.Select(b => $"[{b}]")));
            }
            return text.ToString().TrimEnd();
        }

        private const string Help = "Commands: tap <text|name|row>, type <name> <text>, enter <name>, pick <name> <item>, toggle <name>, "
            + "refresh [list], back, menu, answer <button>, sleep, resume, push <json>, sms <text>, beacon enter|exit <region>, quit.";

        private string Execute(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2);
            var (verb, rest) = (parts[0].ToLowerInvariant(), parts.Length > 1 ? parts[1].Trim() : "");
            var dialog = UserDialogs.Model.Top;
            var commands = new Dictionary<string, Func<string>>
            {
                ["tap"] = () => Tap(rest), ["type"] = () => Type(rest), ["enter"] = () => Enter(rest), ["pick"] = () => Pick(rest),
                ["toggle"] = () => Toggle(rest), ["refresh"] = () => Refresh(rest), ["back"] = Back, ["menu"] = Menu,
                // through the activity when there is one: pausing it puts the app to sleep
                ["sleep"] = () => Done(Activity != null ? Activity.PerformPause : (Action)(() => Application?.SendSleep())),
                ["resume"] = () => Done(Activity != null ? Activity.PerformResume : (Action)(() => Application?.SendResume())),
                ["push"] = () => PushReceived == null ? "! No push receiver is set (Screen.PushReceived); the message is dropped." : Done(() => PushReceived(rest)),
                ["beacon"] = () => BeaconReported == null ? "! The phone has no beacon manager (Screen.BeaconReported)." : BeaconReported(rest),
                ["sms"] = () => SmsReceived == null ? "! No SMS receiver is set (Screen.SmsReceived); the message is dropped." : Done(() => SmsReceived(rest)),
            };
            if (verb == "quit" || verb == "exit")
                return Done(() => _closed = true);
            if (verb == "answer" && UserDialogs.Model.Choice(rest) == null)
                return dialog == null ? "! No dialog is open." : $"! \"{rest}\" is not a button here: {string.Join(", ", dialog.Buttons)}.";
            if (verb == "answer")
                return Done(() => UserDialogs.Model.Answer(rest));
            if (dialog != null)
                return $"! A dialog is open: answer it first ({string.Join(", ", dialog.Buttons)}).";
            return commands.TryGetValue(verb, out var command) ? command() : $"! Unknown command \"{verb}\". {Help}";
        }

        private static string Done(Action action)
        {
            action();
            return null;
        }
    }
}
