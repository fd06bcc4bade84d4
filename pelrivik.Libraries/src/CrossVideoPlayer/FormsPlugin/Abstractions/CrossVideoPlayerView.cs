using System;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace CrossVideoPlayer.FormsPlugin.Abstractions
{
    public class CrossVideoPlayerView : View
    {
        /// <summary>
        /// Empty string is the default, so an unset player has no source rather than null; two-way
        /// so a platform renderer can write back.
        /// </summary>
        public static readonly BindableProperty VideoSourceProperty = BindableProperty.Create<CrossVideoPlayerView, string>(p => p.VideoSource, "", BindingMode.TwoWay);
        public string VideoSource
        {
            get { return (string)GetValue(VideoSourceProperty); }
            set
            {

                // Ordinal comparison skips SetValue and the extra change notice when the same
                // source is assigned again.
                if (string.Equals(VideoSource, value, StringComparison.Ordinal))
                    return;

                SetValue(VideoSourceProperty, value);
                OnPropertyChanged("VideoSource");
            }
        }

        /// <summary>
        /// Default 1.77 is a width-to-height ratio close to 16:9.
        /// </summary>
        public static readonly BindableProperty VideoScaleProperty = BindableProperty.Create<CrossVideoPlayerView, double>(p => p.VideoScale, 1.77, BindingMode.TwoWay);
        public double VideoScale
        {
            get { return (double)GetValue(VideoScaleProperty); }
            set
            {
                // Exact double equality: only an identical value is ignored, any tiny difference
                // still sets and notifies.
                if (VideoScale == value)
                    return;

                SetValue(VideoScaleProperty, value);
                OnPropertyChanged("VideoScale");
            }
        }
    }
}
