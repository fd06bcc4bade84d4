// Stand-in for what Acr.UserDialogs puts on the phone's screen: the open dialogs (a stack, the
// top one answered first), the one loading indicator (Android has a single HUD: any hide hides
// it) and the toasts and error/success flashes not seen yet. The screen stand-in shows it; tests
// can answer through Answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public sealed class OpenDialog
    {
        internal OpenDialog(string kind, string title, string message, IEnumerable<string> buttons)
            => (Kind, Title, Message, Buttons) = (kind, title, message, buttons.Where(b => b != null).ToList());

        /// <summary>"alert", "confirm" or "actionsheet".</summary>
        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }

        /// <summary>
        /// The button chosen; cancelled when the dialog closes unanswered. Continuations run as the
        /// answer is given, so an awaiting caller's next step is queued on its thread by then.
        /// </summary>
        public TaskCompletionSource<string> Answered { get; } = new TaskCompletionSource<string>();
    }

    public sealed class DialogModel
    {
        private readonly object _lock = new object();
        private readonly List<OpenDialog> _open = new List<OpenDialog>();
        private readonly List<string> _notices = new List<string>();
        private IProgressDialog _loading;

        /// <summary>Raised, on the thread that made it, after every change.</summary>
        public event Action Changed;

        public IReadOnlyList<OpenDialog> Open { get { lock (_lock) return _open.ToList(); } }

        public OpenDialog Top { get { lock (_lock) return _open.LastOrDefault(); } }

        /// <summary>The loading indicator's text ("" when it has none); null when it is hidden.</summary>
        public string LoadingTitle { get { lock (_lock) return _loading == null ? null : _loading.Title ?? ""; } }

        /// <summary>The toasts and flashes ("toast: …", "error: …", "success: …") shown since the last call; they are gone afterwards.</summary>
        public IReadOnlyList<string> TakeNotices() => Update(() => { var taken = _notices.ToList(); _notices.Clear(); return taken; });

        /// <summary>The top dialog's button that the text names (no case: exact, else prefix, else contained), or null.</summary>
        public string Choice(string text)
        {
            var buttons = Top?.Buttons ?? new string[0];
            text = text ?? "";
            return buttons.FirstOrDefault(b => string.Equals(b, text, StringComparison.OrdinalIgnoreCase))
                ?? buttons.FirstOrDefault(b => b.StartsWith(text, StringComparison.OrdinalIgnoreCase))
                ?? buttons.FirstOrDefault(b => b.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>Answers the top dialog with the button the text names (see Choice); returns that button.</summary>
        public string Answer(string text)
        {
            var dialog = Top ?? throw new InvalidOperationException("No dialog is open.");
            var choice = Choice(text) ?? throw new ArgumentException($"\"{text}\" is not a button of this dialog: {string.Join(", ", dialog.Buttons)}");
            if (Update(() => _open.Remove(dialog)))
                dialog.Answered.TrySetResult(choice);
            return choice;
        }

        internal OpenDialog Show(OpenDialog dialog) => Update(() => { _open.Add(dialog); return dialog; });

        internal void Close(OpenDialog dialog)
        {
            if (Update(() => _open.Remove(dialog)))
                dialog.Answered.TrySetCanceled();
        }

        internal void Notify(string kind, string text) => Update(() => { _notices.Add($"{kind}: {text}"); return 0; });

        internal void SetLoading(IProgressDialog dialog) => Update(() => _loading = dialog);

        internal bool IsLoading(IProgressDialog dialog) { lock (_lock) return _loading == dialog; }

        /// <summary>Hides the indicator, whoever showed it; true when it was showing.</summary>
        internal bool HideLoading() => Update(() => { var was = _loading != null; _loading = null; return was; });

        private T Update<T>(Func<T> change)
        {
            T result;
            lock (_lock)
                result = change();
            Changed?.Invoke();
            return result;
        }
    }
}
