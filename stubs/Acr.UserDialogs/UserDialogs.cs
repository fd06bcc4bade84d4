// Stand-in for Acr.UserDialogs.UserDialogs: the static Instance, which puts every dialog on the
// DialogModel that the screen stand-in shows.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static DialogModel Model { get; } = new DialogModel();

        public static IUserDialogs Instance { get; set; } = new ModelDialogs(Model);
    }

    internal sealed class ProgressDialog : IProgressDialog
    {
        private readonly DialogModel _model;
        private string _title;

        public ProgressDialog(DialogModel model, string title) => (_model, _title) = (model, title);

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                if (IsShowing)
                    _model.SetLoading(this);
            }
        }

        public bool IsShowing => _model.IsLoading(this);
        public void Show() => _model.SetLoading(this);
        public void Hide() => _model.HideLoading(); // Android's HUD is shared: any hide hides it
        public bool Dispose() => _model.HideLoading();
        void IDisposable.Dispose() => Dispose();
    }

    internal sealed class ModelDialogs : IUserDialogs
    {
        private readonly DialogModel _model;

        public ModelDialogs(DialogModel model) => _model = model;

        private sealed class Closer : IDisposable
        {
            private readonly Action _close;
            public Closer(Action close) => _close = close;
            public void Dispose() => _close();
        }

        private Task<string> Ask(string kind, string title, string message, CancellationToken? cancelToken, params string[] buttons)
        {
            var dialog = _model.Show(new OpenDialog(kind, title, message, buttons));
            cancelToken?.Register(() => _model.Close(dialog));
            return dialog.Answered.Task;
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            var dialog = _model.Show(new OpenDialog("alert", title, message, new[] { okText ?? "Ok" }));
            return new Closer(() => _model.Close(dialog));
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
            => Ask("alert", title, message, cancelToken, okText ?? "Ok");

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
            => await Ask("confirm", title, message, cancelToken, okText ?? "Ok", cancelText ?? "Cancel") == (okText ?? "Ok");

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
            => Ask("actionsheet", title, null, cancelToken, new[] { destructive }.Concat(buttons ?? new string[0]).Concat(new[] { cancel }).ToArray());

        /// <summary>
        /// dismissTimer is ignored here, and disposing the result does nothing. In Acr.UserDialogs,
        /// disposing the result closes the toast.
        /// </summary>
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            _model.Notify("toast", title);
            return new Closer(() => { });
        }

        /// <summary>
        /// onCancel, cancelText and maskType are ignored here. Acr.UserDialogs shows a cancel
        /// button that calls onCancel.
        /// </summary>
        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new ProgressDialog(_model, title);
            if (show)
                dialog.Show();
            return dialog;
        }

        public IDisposable ShowLoading(string title = null, MaskType? maskType = null) => Loading(title);

        public bool HideLoading() => _model.HideLoading();

        public IDisposable ShowError(string message, int timeoutMillis = 2000) => Flash("error", message);

        public IDisposable ShowSuccess(string message, int timeoutMillis = 2000) => Flash("success", message);

        // On Android the error and success flashes take the loading HUD's place.
        private IDisposable Flash(string kind, string message)
        {
            _model.HideLoading();
            _model.Notify(kind, message);
            return new Closer(() => { });
        }
    }
}
