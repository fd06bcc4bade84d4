using System;
using System.ComponentModel;
using pelrivik.XamUtils.Reposiory.Model;
using Newtonsoft.Json;

namespace pelrivik.SmartService.MobileDTOs 
{
	public class Favorite: BaseModel<Guid>
    {
        /// <summary>
        /// Defaults of 2 for OwnerType and UserType; UserId stays null because the constructor does
        /// not set it.
        /// </summary>
        public Favorite() {
            OwnerType     = 2;
            OwnerId = string.Empty;
            UserType      = 2;
            AppId         = string.Empty;
            LocalPath = string.Empty;
        }

        public int? OwnerType { get; set; }
        public string OwnerId { get; set; }
        public int? UserType { get; set; }
        public string UserId { get; set; }
        public string AppId { get; set; }

        /// <summary>
        /// Kept only on the device and never sent in the synced JSON.
        /// </summary>
        [JsonIgnore]
        public string LocalPath { get; set; }
    }

    public class Comment : BaseModel<Guid>, INotifyPropertyChanged
    {
        /// <summary>
        /// Comments default to OwnerType 1 with PostedByUserType 2, are public, and are stamped
        /// with local time when created, so a deserialized comment keeps the time from the JSON
        /// instead.
        /// </summary>
        public Comment() {
            OwnerType = 1;
            OwnerId = string.Empty;
            OwnerCollection = string.Empty;
            ParentCommentId = string.Empty;

            PostedByUserType = 2;
            PostedByAlias = string.Empty;
            PostedByAppId = string.Empty;
            PostedDate = DateTime.Now;
            IsPrivate = false;

            ThumbnailUrl = string.Empty;
            ImageUrl = string.Empty;
            Text = string.Empty;

            LocalPath = string.Empty;
        }

        public int? OwnerType { get; set; }
        public string OwnerId { get; set; }
        public string OwnerCollection { get; set; }
        public string ParentCommentId { get; set; }

        public int? PostedByUserType { get; set; }
        public string PostedByAlias { get; set; }
        public long PostedByUserId { get; set; }
        public long ToUserId { get; set; }
        public string PostedByAppId { get; set; }

        public long ImageId { get; set; }
        public DateTime PostedDate { get; set; }

        public bool IsPrivate { get; set; }

        public int Rating { get; set; }

        public string ThumbnailUrl { get; set; }
        public string ImageUrl { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Virtual so derived comment kinds can change how CommentType is stored.
        /// </summary>
        public virtual int CommentType { get; set; }

        public string ImageBase64 { get; set; }
        public string VideoBase64 { get; set; }

        [JsonIgnore]
        public string LocalPath { get; set; }

        /// <summary>
        /// Depends only on ImageId, so a comment that carries only ImageBase64 and still has
        /// ImageId 0 reports no image.
        /// </summary>
        [JsonIgnore]
        public bool HasImage { get { return ImageId != 0; } }
    }

    public class Contact : BaseModel<Guid>
    {
        /// <summary>
        /// Every string used in display is set to empty. JobTitle, CellPhoneNumber, Department,
        /// FacilityId and TwitterHandle stay null.
        /// </summary>
        public Contact() {
            OwnerType = 1;
            OwnerId = string.Empty;

            RegionId = string.Empty;

            Firstname = string.Empty;
            Lastname = string.Empty;
            Title = string.Empty;
            Description = string.Empty;
            ListingIndex = string.Empty;

            Email = string.Empty;
            OfficeNumber = string.Empty;
            TelephoneNumber = string.Empty;
            PictureUrl = string.Empty;

        }

        public int? OwnerType { get; set; }
        public string OwnerId { get; set; }
        public string RegionId { get; set; }
        public string FacilityId { get; set; }

        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string JobTitle { get; set; }
        public string Description { get; set; }
        public string ListingIndex { get; set; }

        public string Email { get; set; }
        public string CellPhoneNumber { get; set; }
        public string OfficeNumber { get; set; }
        public string TelephoneNumber { get; set; }
        public string PictureUrl { get; set; }
        public string Department { get; set; }

        public decimal? Rating { get; set; }
        public int? NumRatings { get; set; }
        public int? Flags { get; set; }
        public bool ShowWhatsAppLink { get; set; }
        public string TwitterHandle { get; set; }

        [JsonIgnore]
        public bool IsFollowing { get; set; }

        /// <summary>
        /// Left out of both JSON and SQLite storage, so it must be set again after loading; until
        /// then RegionName is null.
        /// </summary>
        [JsonIgnore]
        [SQLite.Net.Attributes.Ignore]
        public Region Region { get; set; }

        [JsonIgnore]
        public string RegionName { get { return this.Region?.Name; } }

        /// <summary>
        /// A missing name part gives a leading or trailing space, e.g. Firstname "Ann" with an
        /// empty Lastname gives "Ann ".
        /// </summary>
        [JsonIgnore]
        public string fullName { get { return this.Firstname + " " + this.Lastname; } } 

        [JsonIgnore]
        [SQLite.Net.Attributes.Ignore]
        public string ImageUrl
        {
            // Uses the bundled placeholder image when PictureUrl is null or empty.
            get { return !string.IsNullOrEmpty(this.PictureUrl) ? this.PictureUrl : "user_profile.png"; }
        }

    }

    public class Station : BaseModel<Guid>
    {
        public Station()
        {
            // The chained assignment sets Description, Address, RegionId, ContactNumber and
            // ContactEmail to empty; OpeningTimes, ContactPerson and PictureUrl stay null.
            Description = Address = RegionId = ContactNumber = ContactEmail = string.Empty;
            Name = string.Empty;
            this.FacilityType = 1;
            this.FacilityStatus = 1;
            this.Comments = new System.Collections.Generic.List<Comment>();
           
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string OpeningTimes { get; set; }
        public string ContactPerson { get; set; }

        public int? FacilityType { get; set; }
        public int? FacilityStatus { get; set; }
        public string Address { get; set; }
        public string RegionId { get; set; }

        public double? Latitude { get; set; }
        public double? Longitude { get; set; }

        public string ContactNumber { get; set; }
        public string ContactEmail { get; set; }

        public decimal? Rating { get; set; }
        public int? NumRatings { get; set; }
        public string PictureUrl { get; set; }
        public int? Flags { get; set; }

        [JsonIgnore]
        public bool IsFollowing { get; set; }

        /// <summary>
        /// Not excluded from JSON or SQLite, so a stored or received value is kept unless it is
        /// worked out again.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Not stored in SQLite, so after a load from the local database the comments list is null,
        /// not the empty list the constructor sets.
        /// </summary>
        [SQLite.Net.Attributes.Ignore]
        public System.Collections.Generic.List<Comment> Comments { get; set; }        
    }
}
