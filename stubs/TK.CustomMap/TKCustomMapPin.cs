// Stand-in for TK.CustomMap's TKCustomMapPin: a pin's place, texts, colour and image.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace TK.CustomMap
{
    public class TKCustomMapPin : INotifyPropertyChanged
    {
        private Position _position;
        private string _title;
        private string _subtitle;
        private bool _showCallout;
        private Color _defaultPinColor;
        private ImageSource _image;

        public event PropertyChangedEventHandler PropertyChanged;

        public Position Position { get => _position; set => Set(ref _position, value); }
        public string Title { get => _title; set => Set(ref _title, value); }
        public string Subtitle { get => _subtitle; set => Set(ref _subtitle, value); }
        public bool ShowCallout { get => _showCallout; set => Set(ref _showCallout, value); }
        public Color DefaultPinColor { get => _defaultPinColor; set => Set(ref _defaultPinColor, value); }
        public ImageSource Image { get => _image; set => Set(ref _image, value); }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
