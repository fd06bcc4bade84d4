using System;
using pelrivik.XamUtils.ViewModels;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels {
    /// <summary>
    /// Holds the text and optional photo of a comment being written; it is built with no
    /// navigation, so it cannot move between pages itself.
    /// </summary>
    public class NewCommentViewModel : BaseViewModel {
        string comment;

        public string Comment {
            get { return comment; }
            set {
                // Ordinal comparison means a change in letter case alone still counts as an edit
                // and raises the change event.
                if (string.Equals(comment, value, StringComparison.Ordinal)) return;
                comment = value;
                OnPropertyChanged("Comment");
            }
        }

        private bool _hasImage;
        public bool HasImage {
            get { return _hasImage; }
            set {
                if (_hasImage == value) return;
                _hasImage = value;
                OnPropertyChanged("HasImage");
            }
        }

        private ImageSource previewImage;
        public ImageSource PreviewImage {
            get { return previewImage; }
            set {
                if (Equals(previewImage, value)) return;
                previewImage = value;
                OnPropertyChanged("PreviewImage");
            }
        }

        private Action afterSave;
        /// <summary>
        /// Callback run once the comment is saved; null when nobody needs to know.
        /// </summary>
        public Action AfterSave {
            get { return afterSave; }
            set {
                if (Equals(afterSave, value)) return;
                afterSave = value;
                OnPropertyChanged("AfterSave");
            }
        }

        public NewCommentViewModel() : base(null) {
        }
    }
}
