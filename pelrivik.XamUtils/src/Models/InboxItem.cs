using System;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Inbox message; its explicit setters only store the value and raise no change notification,
    /// so they behave the same as auto-properties.
    /// </summary>
    public class InboxItem
    {
        private string _icon;

        public string Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
            }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
            }
        }

        private string _date;

        /// <summary>
        /// Text form of a date, stored separately from DatePublished; nothing here keeps the two in
        /// step.
        /// </summary>
        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
            }
        }

        /// <summary>
        /// Nullable, so a message can have no publish date.
        /// </summary>
        public DateTime? DatePublished { get; set; }

        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
            }
        }

        public string Url { get; set; }

        public string PicUrl { get; set; }

        /// <summary>
        /// Defaults to false, so a newly built item counts as unread until this is set.
        /// </summary>
        public bool IsRead { get; set; }
    }
}
