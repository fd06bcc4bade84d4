using System;
using System.Linq;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.Maps;

namespace pelrivik.XamUtils.Settings
{
    /// <summary>
    /// Static store for user, session, branding and sync values. Each property reads and writes its
    /// own key through LocalSettingsHelper, so values survive restarts until overwritten.
    /// </summary>
    public static class SheshaAppSettings
    {
        #region Local store

        private static string UserInfo
        {
            // Null when no user has been stored; GetUserInfo treats blank as "no user".
            get { return Get("LocalUserInfo", (string)null); }
            set { Set("LocalUserInfo", value); }
        }
		public static bool IsNotFirstUse
		{
			get { return Get("IsNotFirstUse", false); }
			set { Set("IsNotFirstUse", value); }
		}

		public static string LastActive
		{
			get { return Get("LastActive", (string)null); }
			set { Set("LastActive", value); }
		}

		public static string UnitSubname
		{
			get { return Get("UnitSubname", (string)null); }
			set { Set("UnitSubname", value); }
		}

        public static string Pin
        {
            get { return Get("Pin", (string)null); }
			set { Set("Pin", value); }
        }

        public static bool HasUnpulledJobAssignmentsChanges
        {
            get { return Get("HasUnpulledJobAssignmentsChanges", false); }
            set { Set("HasUnpulledJobAssignmentsChanges", value); }
        }

        public static int? NumberOfUnPulledJobAssignments
        {
            // Stored as int, so the getter never yields null; a missing key reads as 0.
            get { return Get("NumberOfUnPulledJobAssignments", 0); }
            set { Set("NumberOfUnPulledJobAssignments", value); }
        }

        public static bool HasUnpushedJobAssignmentsChanges
        {
            get { return Get("HasUnpushedJobAssignmentsChanges", false); }
            set { Set("HasUnpushedJobAssignmentsChanges", value); }
        }

		public static bool LogInAutomatically
        {
            get { return Get("LogInAutomatically", false); }
            internal set { Set("LogInAutomatically", value); }
        }

        public static string Token
        {
            // Read straight from LocalSettingsHelper, so a read failure throws here instead of
            // falling back to the default the way Get does.
            get  { return LocalSettingsHelper.Get("Token", (string)null); }
            set { LocalSettingsHelper.Set("Token", value); }
        }

        public static string BackendUrl
        {
			get { return LocalSettingsHelper.Get<string>("BackendUrl", null); }
			set { LocalSettingsHelper.Set("BackendUrl", value); }
        }

		public static string Domain
		{
			get { return LocalSettingsHelper.Get<string>("Domain", null); }
			set { LocalSettingsHelper.Set("Domain", value); }
		}

		public static int ApplicationId
		{
			get { return LocalSettingsHelper.Get<int>("ApplicationId", 0); }
			set { LocalSettingsHelper.Set("ApplicationId", value); }
		}

		public static string LogoUrl
		{
			get { return LocalSettingsHelper.Get("LogoUrl", (string)null); }
			set { LocalSettingsHelper.Set("LogoUrl", value); }
		}

		public static string Color1
		{
			get { return LocalSettingsHelper.Get<string>("Color1", null); }
			set { LocalSettingsHelper.Set("Color1", value); }
		}

		public static string Color2
		{
			get { return LocalSettingsHelper.Get<string>("Color2", null); }
			set { LocalSettingsHelper.Set("Color2", value); }
		}

        public static string Color3
        {
            get { return LocalSettingsHelper.Get<string>("Color3", null); }
            set { LocalSettingsHelper.Set("Color3", value); }
        }

		public static bool Initialised
        {
			get { return LocalSettingsHelper.Get("Initialised", false); }
			set { LocalSettingsHelper.Set("Initialised", value); }
        }

		public static DateTime? IncomingLastSync
		{
			// GetDate turns MinValue or MaxValue dates into null, so callers can treat null as
			// "never synced".
			get { return GetDate("IncomingLastSync"); }
			set { LocalSettingsHelper.Set("IncomingLastSync", value); }
		}

		public static DateTime? EmployeesLastSync
		{
			get { return GetDate("EmployeesLastSync"); }
			set { LocalSettingsHelper.Set("EmployeesLastSync", value); }
		}

		public static bool InitialReferenceDataPullCompleted
		{
			get { return Get("InitialReferenceDataPullCompleted", false); }
			set { Set("InitialReferenceDataPullCompleted", value); }
		}

		public static string DeepLinkUrl
		{
			get { return LocalSettingsHelper.Get("DeepLinkUrl", (string)null); }
			set { LocalSettingsHelper.Set("DeepLinkUrl", value); }
		}


		public static DateTime? DateLastPulledReferenceData
        {
			get { return GetDate("DateLastPulledReferenceData"); }
			internal set { Set("DateLastPulledReferenceData", value); }
        }

		/// <summary>
		/// Held in memory only; it resets to false on every start.
		/// </summary>
		public static bool RefreshInboxItems { get; set; } = false;

		public static bool InitialMaterialsDataPullCompleted
		{
			get { return Get("InitialMaterialsDataPullCompleted", false); }
			set { Set("InitialMaterialsDataPullCompleted", value); }
		}

		public static long UserId
		{
			get { return Get("Id", 0L); }
			private set { Set("Id", value); }
		}

		/// <summary>
		/// True for a user the organisation does not employ (Employee.TargetingFlag other than 1).
		/// </summary>
		public static bool IsExternalUser
		{
			get { return Get("IsExternalUser", false); }
			set { Set("IsExternalUser", value); }
		}

		/// <summary>
		/// When the access token was last fetched; null before the first log-in.
		/// </summary>
		public static DateTime? LastTokenRefresh
		{
			get { return GetDate("LastTokenRefresh"); }
			set { Set("LastTokenRefresh", value); }
		}

		public static string CellPhone
		{
			get { return Get<string>("CellPhone", null); }
			set { Set("CellPhone", value); }
		}

		/// <summary>
		/// Image shown for a map pin that has no picture of its own; null when none is set.
		/// </summary>
		public static string LocationPlaceHolder
		{
			get { return Get<string>("LocationPlaceHolder", null); }
			set { Set("LocationPlaceHolder", value); }
		}

		public static string UserName
		{
			get { return Get<string>("UserName", null); }
			set { Set("UserName", value); }
		}

		public static string Password
		{
			get { return Get<string>("Password", null); }
			set { Set("Password", value); }
		}

		public static int PasswordHashCode
		{
			get { return Get("PasswordHash", 0); }
			set { Set("PasswordHash", value); }
		}

		public static string FirstName
		{
			get { return Get<string>("FirstName", null); }
			private set { Set("FirstName", value); }
		}

		public static string LastName
		{
			get { return Get<string>("LastName", null); }
			private set { Set("LastName", value); }
		}

		public static string UserRole
		{
			get { return Get<string>("UserRole", null); }
			private set { Set("UserRole", value); }
		}

		public static long? UserRoleId
		{
			// A missing key reads as 0, not null, even though the property is nullable.
			get { return Get("UserRoleId", 0L); }
			private set { Set("UserRoleId", value); }
		}

		public static bool IsDeviceRegisterd
		{
			get { return Get<bool>("IsDeviceRegisterd", false); }
			set { Set("IsDeviceRegisterd", value); }
		}

		public static string DeviceRegistrationId
		{
			get { return Get<string>("DeviceRegistrationId", null); }
			set { Set("DeviceRegistrationId", value); }
		}

		public static DateTime? DateLastPulledJobAssignments
		{
			get { return GetDate("DateLastPulledJobAssignments"); }
			internal set { Set("DateLastPulledJobAssignments", value); }
		}

        /// <summary>
        /// Plain static field, not persisted; it is null until set in this run.
        /// </summary>
        public static DateTime? AppInstallationDate = null;

		/// <summary>
		/// Store the details of a recent application update
		/// </summary>
		public static AppUpdate AppUpdate
		{
			get
			{
				var value = LocalSettingsHelper.Get<string>("AppUpdate", null);
				if(string.IsNullOrWhiteSpace(value)) return null;
				return JsonConvert.DeserializeObject<AppUpdate>(value);
			}
			set
			{
				// A null assignment is ignored, so once stored the update details cannot be
				// cleared through this setter.
				if(value == null) return; 
				var json = JsonConvert.SerializeObject(value);
				Set("AppUpdate", json);
			}
		}

		public static DateTime? LastImageUpdated
		{
			get { return GetDate("LastImageUpdated"); }
			set { Set("LastImageUpdated", value); }
		}

		/// <summary>
		/// The token goes into the query string, and LastImageUpdated changes the URL after each
		/// picture update so a cached image is not reused. An empty BackendUrl gives a relative
		/// path.
		/// </summary>
		public static string ProfilePictureUrl => $"{BackendUrl}/File/DownloadProfilePic?access_token={Token}&date={LastImageUpdated}";


        public static string ProfilePic => $"{BackendUrl}/api/FileApi/DownloadProfilePic?access_token={Token}&date={LastImageUpdated}";

        public static int NotificationBadge
		{
			get { return Get("NotificationBadge", 0); }
			set { Set("NotificationBadge", value); }
		}

		public static int FloodBadge
		{
			get { return Get("FloodBadge", 0); }
			set { Set("FloodBadge", value); }
		}

		/// <summary>
		/// Stores the whole employee as JSON, plus separate fields for quick reads. A null user
		/// resets the Id to 0 and the names and role to null. Only the first role is kept.
		/// </summary>
		public static void SetUserInfo(Employee user)
		{
			UserInfo = JsonConvert.SerializeObject(user);
			UserId = user?.UserId ?? 0L;
			FirstName = user?.Firstname;
			LastName = user?.Lastname;
			UserRole = user?.Roles?.FirstOrDefault()?.RoleName;
			UserRoleId = user?.Roles?.FirstOrDefault()?.RoleId;
		}

		public static Employee GetUserInfo()
        {
            try
            {
                // A missing or corrupt stored user yields null, never an exception.
                if (string.IsNullOrWhiteSpace(UserInfo)) return null;
                return JsonConvert.DeserializeObject<Employee>(UserInfo);
            }
            catch (Exception)
            {
                return null;
            }
        }


		private static DateTime? GetDate(string name, DateTime? defaultValue = null)
		{
			try
			{
				// Only the date part is compared, so any time on the first or last representable
				// day counts as unset.
				var d = LocalSettingsHelper.Get<DateTime?>(name, defaultValue)?.Date;
				if(d == DateTime.MinValue.Date || d == DateTime.MaxValue.Date) return null;
				// Reads the value again to return the full timestamp. The .Date above is only for
				// the sentinel check.
				return LocalSettingsHelper.Get<DateTime?>(name, defaultValue);
			}
			catch
			{
				return null;
			}
		}

		#endregion

		#region location

		public static Position UserLocation
        {
            get
            {
                var position = LocalSettingsHelper.Get<string>("UserLastKnowLocation", null);
				if (!string.IsNullOrWhiteSpace(position))
                {
                    var p = JsonConvert.DeserializeObject<Plugin.Geolocator.Abstractions.Position>(position);
                    // A blank position cannot reach this point, so the fallback coordinates here
                    // are never used.
                    return string.IsNullOrEmpty(position) ? new Position(-30.559482, 22.937505999999985) : new Position(p.Latitude, p.Longitude);
                }
                // Fallback coordinates used when no location has been saved yet.
                return new Position(-30.559482, 22.937505999999985);
            }
            set 
            {
                LocalSettingsHelper.Set("UserLastKnowLocation", JsonConvert.SerializeObject(value)); ;
            }
        }
        #endregion

        #region helper
        /// <summary>
        /// Any read or conversion failure, such as a value stored under a different type, returns
        /// defaultValue instead of throwing.
        /// </summary>
        public static T Get<T>(string name, T defaultValue = default(T))
        {
            try
            {
                return LocalSettingsHelper.Get<T>(name, defaultValue);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static void Set<T>(string name, T value)
        {
            LocalSettingsHelper.Set(name, value);
        }

		#endregion
	}
}
