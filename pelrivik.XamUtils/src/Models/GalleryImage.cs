using System;
using Xamarin.Forms;
using XLabs.Data;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Bindable gallery entry (the one display model of the facility, incident and gallery
    /// pictures); each setter raises PropertyChanged only on an actual change.
    /// </summary>
    public class GalleryImage : ObservableObject
    {
        string _imageId;
        public string ImageId
        {
            get { return _imageId; }
            set
            {
                // Ordinal comparison: values differing only by case or culture still count as
                // changes.
                if (string.Equals(_imageId, value, StringComparison.Ordinal)) return;
                _imageId = value;
                NotifyPropertyChanged("ImageId");
            }
        }

        ImageSource _source;
        public ImageSource Source
        {
            get { return _source; }
            set
            {
                // Equals here is object.Equals, so a null old or new value is handled without
                // throwing.
                if (Equals(_source, value)) return;
                _source = value;
                NotifyPropertyChanged("Source");
            }
        }

        string _url;
        public string ImageUrlLarge
        {
            get { return _url; }
            set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal)) return;
                _url = value;
                NotifyPropertyChanged("ImageUrlLarge");
            }
        }

        string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        string _imageUrl;
        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                if (string.Equals(_imageUrl, value, StringComparison.Ordinal)) return;
                _imageUrl = value;
                NotifyPropertyChanged("ImageUrl");
            }
        }

        string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        int _column;
        public int Column
        {
            get { return _column; }
            set
            {
                if (_column == value) return;
                _column = value;
                NotifyPropertyChanged("Column");
            }
        }

        int _row;
        public int Row
        {
            get { return _row; }
            set
            {
                if (_row == value) return;
                _row = value;
                NotifyPropertyChanged("Row");
            }
        }

        /// <summary>
        /// Each new image gets a unique id up front, so unsaved images can still be told apart.
        /// </summary>
        public GalleryImage()
        {
            this.ImageId = Guid.NewGuid().ToString();
        }
    }
}
