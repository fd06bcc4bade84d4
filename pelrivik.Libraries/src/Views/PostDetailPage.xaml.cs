using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.ViewModels;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reactive.Linq;
using System.Collections.Generic;
using Akavache;

namespace pelrivik.Libraries.Views
{
    public partial class PostDetailPage : ContentPage
    {
        public PostDetailPage()
        {
            InitializeComponent();
            comment.Completed += async (sender, e) =>
            {
               
                var comment = new CommentItem
                {
                    Description = (sender as Entry)?.Text,
                    OwnerId = ViewModel.ViewModelData.Id,
                    DatePosted = DateTime.Now,
                    Fullname = $"{SheshaAppSettings.FirstName} {SheshaAppSettings.LastName}",
                    Image = $"{SheshaAppSettings.BackendUrl}/File/DownloadProfilePic"
                };

                // Blank entries are not sent; the field is cleared before posting, so a failed
                // post loses the text.
                if (!string.IsNullOrEmpty(comment.Description))
                {
                    this.comment.Text = "";

                    if (await ViewModel.PostComment(comment))
                    {
                        // The count is raised locally only after the server accepts the comment,
                        // then written to the cache.
                        ViewModel.ViewModelData.PostCommentCount = (ViewModel.ViewModelData.PostCommentCount +1);
                        CommentCount.Text = $"{ViewModel.ViewModelData.PostCommentCount}";
                        await Update();
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public PostDetailPageViewModel ViewModel
        {
            get { return BindingContext as PostDetailPageViewModel; }
            set
            {
                if (object.Equals(ViewModel, value))
                    return;
                BindingContext = value;
                OnPropertyChanged();
            }
        }

        async void OnLikeButtonClicked(object sender, EventArgs e)
        {
            var likeItem = new LikeItem { OwnerId = ViewModel.ViewModelData.Id };
            var like = await ViewModel.PostLike(likeItem);

            if (like == null)
            {
                UserDialogs.Instance.Toast("Like failed");
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Liked is inferred from the count going up: 4 before and 5 returned means
                    // liked, 4 returned means unliked. This compares against the old count, so it
                    // must run before the assignment below.
                    ViewModel.ViewModelData.Liked = ViewModel.ViewModelData.PostLikeCount < like.Count;
                    likeToolBar.Icon = (FileImageSource)(ViewModel.ViewModelData.Liked ? "heart_red.png" : "heart.png");
                    ViewModel.ViewModelData.PostLikeCount = like.Count;
                    likeCount.Text = $"{like.Count}";
                    await Update();
                });
            }
        }

        /// <summary>
        /// Copies the current like and comment state into the cached post list for this library so
        /// list pages show it without refetching.
        /// </summary>
        private async Task Update()
        {  
           // Nothing to update if no list is cached under this key.
           List<PostItem> result;
           try
           {
               result = await Akavache.BlobCache.LocalMachine.GetObject<List<PostItem>>($"Posts_{ViewModel.ViewModelData.LibraryId}");
           }
           catch (KeyNotFoundException)
           {
               return;
           }

           foreach (var item in result)
           {               
               if (item.Id == ViewModel.ViewModelData.Id)
               {
                   item.PostLikeCount = ViewModel.ViewModelData.PostLikeCount;
                   item.Liked = ViewModel.ViewModelData.Liked;
                   item.PostCommentCount = ViewModel.ViewModelData.PostCommentCount;
               }
           }
           // The whole list is written back under the same key, replacing the earlier entry.
           await Akavache.BlobCache.LocalMachine.InsertObject($"Posts_{ViewModel.ViewModelData.LibraryId}", result);
        }

        void CommentItemsListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)CommentItemsListView).SelectedItem = null;
        }
    }
}
