using pelrivik.XamUtils.Reposiory.Model;
namespace pelrivik.SmartService.MobileDTOs
{
    public class UserProfile : BaseModel<long>
    {
        /// <summary>
        /// HasCompletedRegistration is static and shared by every instance. While the shared flag
        /// is false, each new profile fills its own defaults, Alias among them.
        /// Once it is true, new profiles skip this block, so their strings stay null and
        /// ReceiveBroadcastNotifications stays false.
        /// </summary>
        public UserProfile()
        {
            //We cannot override data
            if (!HasCompletedRegistration)
            {
                AppInstanceId = string.Empty;
                Alias = string.Empty;
                Firstname = string.Empty;
                Lastname = string.Empty;
                ReceiveBroadcastNotifications = true;
                Email = string.Empty;
                MobileNumber = string.Empty;
                HomeAddress = string.Empty;
                BaseFacilityId = string.Empty;
                BaseRegionId = string.Empty;
                BaseSubRegionId = string.Empty;
                EmergencyNumber1 = string.Empty;
                EmergencyNumber2 = string.Empty;
                EmergencyNumber3 = string.Empty;
                HasCompletedRegistration = false;

            }
        }
        public string AppInstanceId { get; set; }
        public string Alias { get; set; }
        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public bool ReceiveBroadcastNotifications { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string HomeAddress { get; set; }
        public string BaseFacilityId { get; set; }
        public string BaseRegionId { get; set; }
        public string BaseSubRegionId { get; set; }
        public string EmergencyNumber1 { get; set; }
        public string EmergencyNumber2 { get; set; }
        public string EmergencyNumber3 { get; set; }
        public static bool HasCompletedRegistration { get; set; }
        public string AppUsername { get; set; }
        public string UserName { get; set; } //Not used yet but could become a requirement later
        /// <summary>
        /// string.Format writes null as empty, so a missing part leaves a stray space, e.g. "A ".
        /// </summary>
        public string FullName { get { return string.Format("{0} {1}", this.Firstname, this.Lastname); } }
        public string DeviceRegistrationId { get; set; }
        public string MinicipalityAccNo { get; set; }

        public string DeviceInformation { get; set; }

        public string TownName { get; set; }

        public long? TownId { get; set; }
    }
}
