/*
 * A notification held on the device, with an optional vote and attachments. HasVoted and ShortText
 * are computed from Vote and Message on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Reposiory.Model;
using SQLite.Net.Attributes;

namespace pelrivik.SmartService.MobileDTOs
{
	public class Notification : BaseModel<Guid>, INotifyPropertyChanged
	{
		/// <summary>
		/// Starts Message as empty rather than null, so ShortText has text to strip even before a
		/// message arrives. Attachments starts as an empty list.
		/// </summary>
		public Notification() {

			IncidentId = string.Empty;
			FacilityId = string.Empty;
			NotificationType = (int)MobileDTOs.NotificationTypes.Unspecified;
			Attachments = new List<StoredFileModel>();
			Message = string.Empty;
			Opened = false;
		}

		public string ExternalUrl { get; set; }

		public string ToAppId { get; set; }
		public long ToUserId { get; set; }
		public string IncidentId { get; set; }
		public string FacilityId { get; set; }
		public int? NotificationType { get; set; }
		public DateTime NotificationDate { get; set; }

		[StringLength(100)]
		public string Title { get; set; }

		[StringLength(400)]
		public string PicUrl { get; set; }
		public string Message { get; set; }


		[StringLength(250)]
		public string VotingOptions { get; set; }

		[StringLength(30)]
		public string Vote { get; set; }
		/// <summary>
		/// True once Vote holds any non-empty text; setting Vote back to null or empty makes it
		/// false again.
		/// </summary>
		public bool HasVoted { get { return !string.IsNullOrEmpty(Vote); } }

		public int? Target { get; set; }
		public bool Opened { get; set; }
		public string Icon { get; set; }
		public string DeepLink { get; set; }

		/// <summary>
		/// Attachments is kept out of the local table, so an instance read back from the database
		/// has an empty list.
		/// </summary>
		[Ignore]
		public List<StoredFileModel> Attachments { get; set; }


		public string ShortText {
			get { return Message.StripHtml(); }
		}

		//not stored in db 
		[Ignore]
		public Incident Incident { get; set; }

	}
}
