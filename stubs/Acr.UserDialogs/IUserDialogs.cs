// Stand-in for Acr.UserDialogs' API (the 6.x/7.x calls the app makes). Members the app uses as
// `_ = …` return a value (the real ones return void there).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Clear,
        Gradient,
        None
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        bool IsShowing { get; }
        void Show();
        void Hide();
        /// <summary>Hides the dialog; returns whether it was showing.</summary>
        new bool Dispose();
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        IDisposable ShowLoading(string title = null, MaskType? maskType = null);
        bool HideLoading();
        IDisposable ShowError(string message, int timeoutMillis = 2000);
        IDisposable ShowSuccess(string message, int timeoutMillis = 2000);
    }
}
