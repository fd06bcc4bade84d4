/*
 * A reported incident, as held on the device and exchanged as JSON. SQLite.Net's Ignore attribute
 * keeps a property out of the local table, and Json.NET's JsonIgnore keeps it out of the JSON.
 * Each property's attributes therefore decide where it travels: plain properties go to both,
 * Ignore-only ones travel only as JSON, JsonIgnore-only ones stay in the local table, and ones
 * marked with both exist only in memory. Enumeration values such as priority, status, visibility
 * and channel are kept as nullable ints.
 */
using System;
using pelrivik.XamUtils.Reposiory.Model;
using System.Collections.Generic;

using Newtonsoft.Json;
using SQLite.Net.Attributes;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace pelrivik.SmartService.MobileDTOs
{
    public class Incident : BaseModel<Guid>, INotifyPropertyChanged
    {
        /// <summary>
        /// Gives a new incident usable defaults: Medium priority, Open status, Public visibility
        /// and the mobile app channel, stored as the ints 2, 1, 2 and 1. Text fields start empty
        /// rather than null. Properties it does not set, such as IncidentTypeName, the reporter
        /// fields and the Base64 media, start as null.
        /// </summary>
        public Incident()
        {
            IncidentTypeId = string.Empty;
            Title = string.Empty;
            Priority = (int)IncidentPriorities.Medium;
            IncidentStatus = (int)IncidentStatuses.Open;
            Description = string.Empty;
            RefNo = string.Empty;
            // RegionId and FacilityId start as null, unlike their matching name fields, which
            // start empty.
            RegionId = null;
            RegionName = string.Empty;
            FacilityId = null;
            FacilityName = string.Empty;
            Address = string.Empty;
            LocationDescription = string.Empty;
            // DateTime.Now is the device's local time when the object is built. A received
            // incident whose JSON has no reported date keeps this construction time.
            ReportedDate = DateTime.Now;
            ReportedByAlias = string.Empty;
            ReportedByAppId = string.Empty;
            AnonymousReport = false;
            Visibility = (int)IncidentVisibilities.Public;
            DateClosed = null;
            ReportedByChannel = (int)ReportedByChannels.MobileApp;
        }

        public string IncidentTypeId { get; set; }
        public string IncidentTypeName { get; set; }
        public string Title { get; set; }
        public int? Priority { get; set; }
        public int? IncidentStatus { get; set; }
        public string Description { get; set; }
        public string RefNo { get; set; }
        public string RegionId { get; set; }
        public string RegionName { get; set; }
        public string FacilityId { get; set; }
        public string FacilityName { get; set; }
        public string Address { get; set; }
		public string LocationDescription { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public DateTime ReportedDate { get; set; }
        public string ReportedByAlias { get; set; }
        public string ReportedByAppId { get; set; }
        public long ReportedByUserId { get; set; }
        public bool AnonymousReport { get; set; }
        public int? Visibility { get; set; }
        public DateTime? DateClosed { get; set; }
        public string ImageBase64 { get; set; }
        public string AudioBase64 { get; set; }
        public string VideoBase64 { get; set; }

        public string OffenceType { get; set; }
        public long ImageId { get; set; }
        public string ImageUrl { get; set; }

        public int? Flags { get; set; }
        public int? ReportedByChannel { get; set; }

        //Pilot Specific
        public string TextField1Value { get; set; } //School Name
        public string TextField2Value { get; set; } //Grade\Level

        //Actionable custom fields
        public string AreaLevel1 { get; set; }
        public string AreaLevel2 { get; set; }
        public string AreaLevel3 { get; set; }
        public string AreaLevel4 { get; set; }

        //Reporter info
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public bool ReceiveNotifications { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }

        //Metadata
        public string MarkerUrl { get; set; }
        public string AddtionalJsonInfo { get; set; } //used for incident location etc
        public bool CanCommunicate { get; set; }
        public int? CancellationReason { get; set; }
        public int? TypeOfInteraction { get; set; }

        /// <summary>
        /// Comments are not stored in the local table but are still part of the JSON.
        /// </summary>
        [Ignore]
        public List<Comment> Comments { get; set; }
        [Ignore, JsonIgnore]
        public List<SuspectModel> Suspects { get; set; }
        [Ignore, JsonIgnore]
        public VehicleModel Vehicle { get; set; }
        [Ignore, JsonIgnore]
        public SuspectModel AbuseSuspect { get; set; }
        /// <summary>
        /// The offence date and time are kept in the local table but never sent as JSON.
        /// </summary>
        [JsonIgnore]
        public DateTime? DateOfOffence { get; set; }
        [JsonIgnore]
        public TimeSpan? TimeOfOffence { get; set; }
        [JsonIgnore]
        public string WhoElseHasKnowledge { get; set; }
        [JsonIgnore]
        public bool SubmittedByMe { get; set; }
        [JsonIgnore]
        public string SchoolOrCampus { get; set; }

        //Navigation lookups - these are not passed from API, instead they are looked up locally from the database
        [Ignore, JsonIgnore]
        public IncidentType IncidentType { get; set; }
        [Ignore, JsonIgnore]
        public Station Facility { get; set; }
        [Ignore, JsonIgnore]
        public Region Region { get; set; }
        /// <summary>
        /// IsFollowing is a local-only flag: it is saved in the table but not sent as JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsFollowing { get; set; }
    }
}
