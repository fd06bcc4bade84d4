using System;
using SQLite.Net.Attributes;
using pelrivik.XamUtils.Reposiory.Model;
using Xamarin.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace pelrivik.Surveys.Models
{
    /// <summary>
    /// Stored as plain int in Status, so any value outside these three reads back as Completed in
    /// StatusText and StatusColor.
    /// </summary>
    public enum SurveyPublicationStatuses
    {
        Published = 1,
        Cancelled = 2,
        Completed = 4
    }

    /// <summary>
    /// Bindable survey publication row; each setter skips unchanged values so no change event fires
    /// for a repeated assignment.
    /// </summary>
    public class SurvyPublication : BaseModel<Guid>
    {
        string _surveyId;
        public string SurveyId
        {
            get => _surveyId;
            set
            {
                if (string.Equals(_surveyId, value, StringComparison.Ordinal))
                    return;
                _surveyId = value;
                RaisePropertyChanged(nameof(SurveyId));
            }
        }

        int _publishedById;
        public int PublishedById
        {
            get => _publishedById;
            set
            {
                if (_publishedById == value)
                    return;
                _publishedById = value;
                RaisePropertyChanged(nameof(PublishedById));
            }
        }

        DateTime _publishedDate;
        public DateTime PublishedDate
        {
            get => _publishedDate;
            set
            {
                // Object Equals boxes both DateTimes; equal ticks with different Kind still count
                // as a change.
                if (Equals(_publishedDate, value))
                    return;
                _publishedDate = value;
                RaisePropertyChanged(nameof(PublishedDate));
            }
        }

        DateTime? _autoCanceledDate;
        public DateTime? AutoCanceledDate
        {
            get => _autoCanceledDate;
            set
            {
                // Null to null is unchanged; null to a date or back raises the event.
                if (Equals(_autoCanceledDate, value))
                    return;
                _autoCanceledDate = value;
                RaisePropertyChanged(nameof(AutoCanceledDate));
            }
        }

        DateTime? _lastManualCanceledDate;
        public DateTime? LastManualCanceledDate
        {
            get => _lastManualCanceledDate;
            set
            {
                if (Equals(_lastManualCanceledDate, value))
                    return;
                _lastManualCanceledDate = value;
                RaisePropertyChanged(nameof(LastManualCanceledDate));
            }
        }

        string _name;
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        string _comment;
        public string Comment
        {
            get => _comment;
            set
            {
                if (string.Equals(_comment, value, StringComparison.Ordinal))
                    return;
                _comment = value;
                RaisePropertyChanged(nameof(Comment));
            }
        }

        int _status;
        public int Status
        {
            get => _status;
            set
            {
                if (_status == value)
                    return;
                _status = value;
                // Dependent StatusText and StatusColor are raised first, then Status itself, so
                // bound views refresh all three from one assignment.
                RaisePropertyChanged(nameof(StatusText));
                RaisePropertyChanged(nameof(StatusColor));
                RaisePropertyChanged(nameof(Status));
            }
        }

        string _description;
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Computed from Status and marked Ignore so SQLite.Net creates no column for it.
        /// </summary>
        [Ignore]
        public string StatusText
        {
            get
            {
                if (Status == (int)SurveyPublicationStatuses.Published)
                {
                    return "Published";
                }
                else if (Status == (int)SurveyPublicationStatuses.Cancelled)
                    return "Cancelled";
                else
                    return "Completed";
            }
        }

        /// <summary>
        /// Same mapping as StatusText: Published is blue, Cancelled red, everything else green.
        /// </summary>
        [Ignore]
        public Color StatusColor
        {
            get
            {
                if (Status == (int)SurveyPublicationStatuses.Published)
                {
                    return Color.Blue;
                }
                else if (Status == (int)SurveyPublicationStatuses.Cancelled)
                    return Color.Red;
                else
                    return Color.Green;
            }
        }

        bool _isRead;
        public bool IsRead
        {
            get => _isRead;
            set
            {
                if (_isRead == value)
                    return;
                _isRead = value;
                RaisePropertyChanged(nameof(IsRead));
            }
        }

        /// <summary>
        /// Backing text for the question set; this string is the persisted form, the JObject is not
        /// stored.
        /// </summary>
        string _surveryQuestion;

        /// <summary>
        /// Excluded from JSON so only the SurveryQurstion object goes over the wire, while SQLite
        /// still stores this string.
        /// </summary>
        [JsonIgnore]
        public string SurveryQuestionString
        {
            get => _surveryQuestion;
            set
            {
                if (string.Equals(_surveryQuestion, value, StringComparison.Ordinal))
                    return;
                _surveryQuestion = value;
                RaisePropertyChanged(nameof(SurveryQuestionString));
            }
        }

        JObject _surveryQurstion;
        /// <summary>
        /// Not a SQLite column; after loading a row from the database this stays null until
        /// assigned, even when SurveryQuestionString holds text.
        /// </summary>
        [Ignore]
        public JObject SurveryQurstion
        {
            get
            {

                return _surveryQurstion;

            }
            set
            {
                // Reference equality for JObject, so a new but identical object still counts as a
                // change.
                if (Equals(_surveryQurstion, value))
                    return;
                // The string is written before the field so both stay in step; a null value throws
                // here and leaves both untouched.
                SurveryQuestionString = (value).ToString();
                _surveryQurstion = value;
                RaisePropertyChanged(nameof(SurveryQurstion));
            }
        }
    }
}
