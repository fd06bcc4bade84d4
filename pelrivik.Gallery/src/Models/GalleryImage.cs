using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.Gallery.Models
{
    /// <summary>
    /// One gallery photo; each setter raises a change event only when the value actually changes.
    /// </summary>
    public class GalleryImage : BaseModel<System.Guid>
    {
        private long _photoid;
        private string _name;
        private string _description;
        private string _imageUrl;
        private string _imageUrl1;
        private int _column;
        private int _row;

        /// <summary>
        /// Numeric photo id, separate from the Guid key inherited from the base model.
        /// </summary>
        public long PhotoId
        {
            get { return _photoid; }
            set
            {
                if (_photoid == value) return;
                _photoid = value;
                RaisePropertyChanged("PhotoId");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison; null equals null, so setting null twice raises no event.
                if (string.Equals(_name, value)) return;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value)) return;
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// Regular image address, used for list display.
        /// </summary>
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

        /// <summary>
        /// Larger image address, stored in its own field and raised under the name ImageUrlLarge.
        /// </summary>
        public string ImageUrlLarge
        {
            get { return _imageUrl1; }
            set
            {
                if (string.Equals(_imageUrl1, value)) return;
                _imageUrl1 = value;
                RaisePropertyChanged("ImageUrlLarge");
            }
        }

        /// <summary>
        /// Grid position of the image; Column and Row are stored as given with no range check.
        /// </summary>
        public int Column
        {
            get { return _column; }
            set
            {
                if (_column == value) return;
                _column = value;
                RaisePropertyChanged("Column");
            }
        }

        public int Row
        {
            get { return _row; }
            set
            {
                if (_row == value) return;
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
    }
}
