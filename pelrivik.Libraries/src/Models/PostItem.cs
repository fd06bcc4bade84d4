using System;
using pelrivik.XamUtils.Reposiory.Model;
using PSC.Xamarin.MvvmHelpers;

namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// One post of a publication library, with its attachment, comments and likes. The lists and
    /// counts the post page changes raise change events.
    /// </summary>
    public class PostItem : BaseModel<string>
    {
        private string _imageUrl;
        private ObservableRangeCollection<CommentItem> _commentItems;
        private ObservableRangeCollection<string> _tags;
        private int _postCommentCount;
        private int _postLikeCount;
        private bool _liked;

        public string LibraryId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The attachment's file name and its address.
        /// </summary>
        public string FileName { get; set; }

        public string LibraryUrl { get; set; }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                if (string.Equals(_imageUrl, value)) return;
                _imageUrl = value;
                RaisePropertyChanged("ImageUrl");
            }
        }

        public ObservableRangeCollection<CommentItem> CommentItems
        {
            get { return _commentItems; }
            set
            {
                if (Equals(_commentItems, value)) return;
                _commentItems = value;
                RaisePropertyChanged("CommentItems");
            }
        }

        public ObservableRangeCollection<string> Tags
        {
            get { return _tags; }
            set
            {
                if (Equals(_tags, value)) return;
                _tags = value;
                RaisePropertyChanged("Tags");
            }
        }

        public int PostCommentCount
        {
            get { return _postCommentCount; }
            set
            {
                if (_postCommentCount == value) return;
                _postCommentCount = value;
                RaisePropertyChanged("PostCommentCount");
            }
        }

        public int PostLikeCount
        {
            get { return _postLikeCount; }
            set
            {
                if (_postLikeCount == value) return;
                _postLikeCount = value;
                RaisePropertyChanged("PostLikeCount");
            }
        }

        public bool Liked
        {
            get { return _liked; }
            set
            {
                if (_liked == value) return;
                _liked = value;
                RaisePropertyChanged("Liked");
            }
        }
    }
}
