using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.Events.Models
{
    /// <summary>
    /// The members start at 1, so default(EventType), which is 0, matches no named member.
    /// </summary>
    public enum EventType
    {
        Conferences = 1,
        TeamBuilding = 2
    }

	public class EventModel : BaseModel<Guid>
	{
        private string _eventImageId;
        /// <summary>
        /// The event image id.
        /// </summary>
        /// <value>The image</value>
        public string EventImageId
        {
            get { return _eventImageId; }
            set
            {
                // An ordinal comparison means a change in case alone still counts as a change.
                // Assigning null to a null field raises no notification.
                if (string.Equals(_eventImageId, value, StringComparison.Ordinal))
                    return;
                _eventImageId = value; RaisePropertyChanged();
            }
        }

		/// <summary>
		/// The name
		/// </summary>
		private string _name;

		/// <summary>
		/// #Name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				if (string.Equals(_name, value, StringComparison.Ordinal))
					return;
				_name = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The description.
		/// </summary>
		private string _description;

		/// <summary>
		/// #Description
		/// </summary>
		public string Description
		{
			get { return _description; }
			set
			{
				if (string.Equals(_description, value, StringComparison.Ordinal))
					return;
				_description = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The venue.
		/// </summary>
		private string _venue;

		/// <summary>
		/// #Venue
		/// </summary>
		public string Venue
		{
			get { return _venue; }
			set
			{
				if (string.Equals(_venue, value, StringComparison.Ordinal))
					return;
				_venue = value; RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The date.
		/// </summary>
		private DateTime? _eventDate;

		/// <summary>
		/// #EventDate
		/// </summary>
		public DateTime? EventDate
		{
			get { return _eventDate; }
			set
			{
				// Lifted equality on a nullable treats two nulls as equal and null against a value
				// as unequal. Clearing a set date therefore still notifies.
				if (_eventDate == value)
					return;
				_eventDate = value; RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The duration from.
		/// </summary>
		private TimeSpan? _startTime;

		/// <summary>
		/// #StartTime
		/// </summary>
		public TimeSpan? StartTime
		{
			get { return _startTime; }
			set
			{
				if (_startTime == value)
					return;
                _startTime = value;
                // Duration has no setter or backing field, so bindings learn of a change only from
                // this notification. It is raised before the notification for StartTime itself.
                RaisePropertyChanged("Duration");
                RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The duration to.
		/// </summary>
		private TimeSpan? _endTime;

		/// <summary>
		/// #EndTime
		/// </summary>
		public TimeSpan? EndTime
		{
			get { return _endTime; }
			set
			{
                if (_endTime == value)
					return;
                _endTime = value;
                // Duration depends on EndTime as well, so it is notified here too, in the same
                // order as in StartTime.
                RaisePropertyChanged("Duration");
                RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The address.
		/// </summary>
		private string _address;

		/// <summary>
		/// #Address
		/// </summary>
		public string Address
		{
			get { return _address; }
			set
			{
				if (string.Equals(_address, value, StringComparison.Ordinal))
					return;
				_address = value; RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The latitude.
		/// </summary>
		private decimal? _latitude;

		/// <summary>
		/// #Latitude
		/// </summary>
		public decimal? Latitude
		{
			get { return _latitude; }
			set
			{
				if (_latitude == value)
					return;
				_latitude = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The longitude.
		/// </summary>
		private decimal? _longitude;

		/// <summary>
		/// #Longitude
		/// </summary>
		public decimal? Longitude
		{
			get { return _longitude; }
			set
			{
				if (_longitude == value)
					return;
				_longitude = value;
				RaisePropertyChanged();
			}
		}

        private int? _eventCategory;
        /// <summary>
        /// #EventCategory
        /// </summary>
        public int? EventCategory
        {
            get { return _eventCategory; }
            set
            {
                if (_eventCategory == value)
                {
                    return;
                }
                else
                {
                    _eventCategory = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Duration
        {
            get 
            { 
                // Both StartTime and EndTime must be set, because reading Value on a null nullable
                // throws InvalidOperationException; otherwise no duration is given. Seconds are
                // dropped from the text.
                if (!StartTime.HasValue || !EndTime.HasValue)
                    return null;
                var dur = EndTime.Value.Subtract(StartTime.Value);

                // The text is built from the Hours and Minutes components only. For example, 09:00
                // to 10:30 gives "1 hours 30 mins", 09:00 to 11:00 gives "2 hours", and 09:00 to
                // 09:45 gives "45 min".
                if (dur.Hours > 0)
                {
                    if (dur.Minutes > 0)
                        return string.Format("{0} hours {1} mins",dur.Hours, dur.Minutes);
                    else
                        return string.Format("{0} hours", dur.Hours);
                }
                else
                    return string.Format("{0} min", dur.Minutes); 
            }
        }
	}
}
