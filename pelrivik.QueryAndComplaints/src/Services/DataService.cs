using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Reposiory;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TK.CustomMap;
using Xamarin.Forms.Maps;

namespace pelrivik.QueryAndComplaints.Services
{
    /// <summary>
    /// Caches each entity type in the local SQLite file "localstore.db3" through a ServiceApi
    /// table, and talks to the backend for pulls, geofence checks and notification tracking. Most
    /// reads call Init first, so the table objects are rebuilt against the current BackendUrl
    /// before each query.
    /// </summary>
    public class DataService : pelrivik.XamUtils.Services.BackendProvider, IDataService
    {
        private ApiClient _httpClient;
        private ServiceApi<IncidentType, Guid> _incidentTypesTable;
        private ServiceApi<Region, Guid> _regionsTable;
        private ServiceApi<Station, Guid> _facilitiesTable;
        private IncidentService _incidentsTable;
        private ServiceApi<Township, long> _townShipTable;
        private ServiceApi<WeatherForecast, Guid> _weatherForecastTable;
        private ServiceApi<Comment, Guid> _commentsTable;
        private ServiceApi<Message, Guid> _messageTable;
        private ServiceApi<Favorite, Guid> _favoriteTable;
        private string _dataServiceUrl;
        private INotificationService _notificationsTable;
        private FloodSerive _floodsTable;
        private ServiceApi<HierarchicalItem, string> _hierarchicalTable;

        protected SQLite.Net.Async.SQLiteAsyncConnection _sqliteConnection { get; set; }

        public DataService(IUnityContainer unityContainer = null)
        {
            // The backend url is set on successful authentication.
            _incidentsTable = new IncidentService("IncidentApi");
            _townShipTable = new ServiceApi<Township, long>(SheshaAppSettings.BackendUrl, "TownShipApi", "localstore.db3");
            _incidentTypesTable = new ServiceApi<IncidentType, Guid>(SheshaAppSettings.BackendUrl, "IncidentTypeApi", "localstore.db3");
            _regionsTable = new ServiceApi<Region, Guid>(SheshaAppSettings.BackendUrl, "RegionApi", "localstore.db3");
            _facilitiesTable = new ServiceApi<Station, Guid>(SheshaAppSettings.BackendUrl, "StationApi", "localstore.db3");
            _commentsTable = new ServiceApi<Comment, Guid>(SheshaAppSettings.BackendUrl, "CommentApi", "localstore.db3");
            _favoriteTable = new ServiceApi<Favorite, Guid>(SheshaAppSettings.BackendUrl, "FavoriteApi", "localstore.db3");
            _weatherForecastTable = new ServiceApi<WeatherForecast, Guid>(SheshaAppSettings.BackendUrl, "AccraWeatherApi", "localstore.db3");
            _dataServiceUrl = SheshaAppSettings.BackendUrl;
            _notificationsTable = new SapsNotificationService();
            _messageTable = new ServiceApi<Message, Guid>(BackendUrl, "MessageApi", "localstore.db3");
            _floodsTable = new FloodSerive("FloodApi");
            try
            {
                _httpClient = new ApiClient();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task Init()
        {
            // Uses the same API name as the incident-type table but keys rows by string, so
            // sub-categories are stored as their own hierarchical rows.
            _hierarchicalTable = new ServiceApi<HierarchicalItem, string>(SheshaAppSettings.BackendUrl, "IncidentTypeApi", "localstore.db3");
            _incidentsTable = new IncidentService("IncidentApi");
            _incidentTypesTable = new ServiceApi<IncidentType, Guid>(SheshaAppSettings.BackendUrl, "IncidentTypeApi", "localstore.db3");
            _regionsTable = new ServiceApi<Region, Guid>(SheshaAppSettings.BackendUrl, "RegionApi", "localstore.db3");
            _facilitiesTable = new ServiceApi<Station, Guid>(SheshaAppSettings.BackendUrl, "StationApi", "localstore.db3");
            _commentsTable = new ServiceApi<Comment, Guid>(SheshaAppSettings.BackendUrl, "CommentApi", "localstore.db3");
            _favoriteTable = new ServiceApi<Favorite, Guid>(SheshaAppSettings.BackendUrl, "FavoriteApi", "localstore.db3");
            _dataServiceUrl = SheshaAppSettings.BackendUrl;

            // The notification table comes from the container here, replacing the instance the
            // constructor created. Anything registered as INotificationService is what later pulls
            // and reads use.
            _notificationsTable = ModuleLoader.Container.Resolve<INotificationService>();
            var sapsNotifications = new SapsNotificationService();
            _messageTable = new ServiceApi<Message, Guid>(BackendUrl, "MessageApi", "localstore.db3");

            try
            {
                _httpClient = new ApiClient();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Kept in local settings rather than in a field, so the flag survives app restarts and is
        /// shared by every instance.
        /// </summary>
        public static bool HasUnpushedDataChanges
        {
            get { return LocalSettingsHelper.Get<bool>("HasUnpushedDataChanges"); }

            set { LocalSettingsHelper.Set("HasUnpushedDataChanges", value); }
        }

        public static bool HasUnpulledDataChanges
        {
            get { return LocalSettingsHelper.Get<bool>("HasUnpulledDataChanges"); }

            set { LocalSettingsHelper.Set("HasUnpulledDataChanges", value); }
        }

        /// <summary>
        /// When there is no connection the user sees a toast and the method returns false without
        /// throwing. The unpushed flag is cleared only after Init completes, so a failure leaves it
        /// set for a later retry.
        /// </summary>
        public async Task<bool> TryPushChangesAsync()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                UserDialogs.Instance.Toast("No internet");
                return false;
            }
            try
            {
                await Init();

                HasUnpushedDataChanges = false;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// No Init is done here, so this relies on the table built in the constructor or by an
        /// earlier Init.
        /// </summary>
        public async Task SaveFavoriteAsync(Favorite favorite)
        {
            { await _favoriteTable.AddOrUpdate(favorite); }
        }

        public async Task<Comment> SaveCommentAsync(Comment comment)
        {
            // A null result from the table becomes an empty Comment rather than null. Null is used
            // only when ExecuteRemote falls back.
            return await ExecuteRemote(async () =>
            {
                var result = await _commentsTable.AddOrUpdate(comment);
                if (result == null)
                {
                    return new Comment();
                }
                return result;
            }, null);
        }

        public async Task<IEnumerable<Comment>> GetCommentsAsync(string ownerId)
        {
            await Init();
            var comments = await _commentsTable.Table.Where(o => o.OwnerId == ownerId).ToListAsync();
            return comments ?? new List<Comment>();
        }

        public async Task RemoveFavoriteAsync(string ownerId)
        {
            var favorites = await _favoriteTable.Table.ToListAsync();
            if (favorites != null)
            {
                // Matches both the owner and the signed-in user, so another user's favourite on
                // the same owner is left alone. Only the first match is removed. GetUserInfo must
                // return a user here.
                var favoriteItem = favorites.FirstOrDefault(e => e.OwnerId == ownerId && e.UserId == SheshaAppSettings.GetUserInfo().UserId.ToString());
                if (favoriteItem != null)
                {
                    await _favoriteTable.Delete(favoriteItem);
                }
            }
        }

        public async Task<IEnumerable<Favorite>> GeFavoritesAsync(string ownerId)
        {
            await Init();
            var favorites = await _favoriteTable.Table.Where(o => o.OwnerId == ownerId).ToListAsync();
            return favorites ?? new List<Favorite>();
        }

        /// <summary>
        ///     Gets all hierarchical items
        /// </summary>
        /// <returns>List of hierarchicals</returns>
        public async Task<List<HierarchicalItem>> GetHierarchicalItemsList()
        {
            await Init();
            try
            {
                // Sorted by Name for display. Any query failure yields an empty list rather than
                // an exception.
                var list = await _hierarchicalTable.Table.OrderBy(e => e.Name).ToListAsync();
                return list;
            }
            catch (Exception e)
            {
                return new List<HierarchicalItem>();
            }
        }

        /// <summary>
        ///     Gets the hierarchical items by there parentIds
        /// </summary>
        /// <returns>List of the hierarchicals</returns>
        public async Task<List<HierarchicalItem>> GetHierarchicalItemsList(string parentId)
        {
            await Init();
            var list = await _hierarchicalTable.Table.Where(e => e.ParentId == parentId).OrderBy(e => e.Name).ToListAsync();
            return list;
        }

        public async Task SyncHierarchicalItems()
        {
            await Init();
            await Execute("SyncHierarchicalItems", async () =>
            {
                // we don't want to pass in a date as we want a clean up on the device
                var lastDateSync = new DateTime(2017, 11, 11, 10, 00, 00);
                var apiRequest = new ApiParameters(BackendUrl, $"api/IncidentTypeApi/GetAllSubCategory");
                apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
                var result = await _client.GetResponse<List<HierarchicalItem>>(apiRequest, AccessToken);
                // An error or an empty response leaves the local rows untouched. Items are
                // upserted one at a time, and local rows missing from the response are not
                // removed.
                if (!result.HasError && result.Result.Count() > 0)
                {
                    foreach (var item in result.Result)
                    {
                        await _hierarchicalTable.AddOrUpdateLolcal(item);
                    }
                }
                return Task.FromResult(true);
            }, null);
        }

        public async Task<bool> SynchronizeIncidentTypesAsync()
        {
            await Init();
            var res = await Execute("syncIncidentTypes", async () =>
            {
                return await _incidentTypesTable.Pull("syncIncidentTypes", _incidentTypesTable.CreateQuery());
            }, false);
            return res;
        }

        public async Task<IncidentType> GetIncidentTypeAsync(Guid incidentTypeId)
        {
            await Init();
            var incidentType = await _incidentTypesTable.Table.Where(e => e.Id == incidentTypeId).ToListAsync();
            // SingleOrDefault throws if two cached rows share the same Id, and returns null when
            // none matches.
            return incidentType?.SingleOrDefault();
        }

        public async Task<bool> SynchronizeRegionsAsync()
        {
            return await ExecuteRemote(async () =>
            {
                await Init();
                return await _regionsTable.Pull("syncRegions", null);
            }, false);
        }

        public async Task<IEnumerable<Region>> GetAllRegionsAsync()
        {
            return await ExecuteRemote(async () =>
            {
                await Init();
                var regions = await _regionsTable.GetAll();
                if (regions == null)
                {
                    return new List<Region>();
                }
                return regions;
            }, null);
        }

        public async Task<Station> GetFacilityAsync(Guid facilityId)
        {
            return await Execute("GetFacility", async () =>
            {
                var facility = await _facilitiesTable.Get(facilityId);
                return facility ?? new Station();
            }, null);
        }

        public async Task<Incident> GetIncidentId(string refno)
        {
            // Trimming the trailing slash keeps the joined URL from containing a double slash when
            // BackendUrl ends in "/".
            var apiRequest = new ApiParameters(_dataServiceUrl.TrimEnd('/'), $"api/incidentapi/getincident");
            apiRequest.AddParameter("refNo", refno);
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await _client.GetResponse<Incident>(apiRequest, SheshaAppSettings.Token);
            // On an error the caller gets an empty Incident, not null, so it has to check the
            // fields instead of testing for null.
            if (result.HasError) return new Incident();
            return result.Result;
        }

        public async Task<ApiResponse<ResultModel>> CheckGeoFence(double latitude, double longitude)
        {
            return await Execute("CheckGeoFence", async () =>
            {
                ApiClient client = new ApiClient();
                var apiParameters = new ApiParameters("http://gis-service.example", "api/Wards");
                // Invariant culture forces a dot as the decimal separator, so 5.6 is sent as "5.6"
                // rather than "5,6" on devices with a comma locale.
                apiParameters.AddParameter("latitude", latitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                apiParameters.AddParameter("longitude", longitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                apiParameters.AddParameter("name", string.Empty);
                apiParameters.AddParameter("islocal", false);
                apiParameters.AddParameter("Boundary", 1);
                var result = await client.GetResponse<ResultModel>(apiParameters, SheshaAppSettings.Token);
                return result;
            }, null);
        }

        public async Task<bool> SynchronizeUserIncidentsAsync()
        {
            return await Execute("syncUserIncidents", async () =>
            {
                return await _incidentsTable.Pull("syncUserIncidents", null);
            }, false);
        }
       
        /// <summary>
        /// The flag parameter is not read. The save goes straight to the incident table.
        /// </summary>
        public async Task<Incident> SaveIncidentAsync(Incident incident, bool hasUnpushedDataChanges = true)
        {
            return await _incidentsTable.AddOrUpdate(incident);
        }

        public async Task<IEnumerable<Incident>> GetAllIncidentsAsync()
        {
            return await Execute("timeToFetchIncidents", async () =>
            {
                var result = await _incidentsTable.Table.OrderByDescending(e => e.ReportedDate).ToListAsync();
                if (result == null)
                {
                    return new List<Incident>();
                }
                return result;
            }, new List<Incident>());
        }

        public async Task<IEnumerable<Incident>> GetAllIncidentsAsync(long userId)
        {
            return await Execute("timeToFetchIncidents", async () =>
            {
                var result = await _incidentsTable.Table.Where(e => e.ReportedByUserId == userId).OrderByDescending(e => e.ReportedDate).ToListAsync();
                if (result == null)
                {
                    return new List<Incident>();
                }
                return result;
            }, new List<Incident>());
        }

        public async Task<IEnumerable<IncidentType>> GetAllIncidentTypesAsync()
        {
            await Init();
            return await _incidentTypesTable.GetAll();
        }

        public async Task<IEnumerable<Incident>> GetAllIncidentsAroundMeAsync()
        {
            await Init();
            try
            {
                // Only the Center of this span is used below, so the result does not depend on the
                // radius given here.
                var mapRegion = Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(SheshaAppSettings.UserLocation, Distance.FromMiles(10));
                // Rows without coordinates are dropped in the query, so the .Value reads below
                // cannot hit a null.
                var result = await _incidentsTable.Table.Where(e => e.Longitude != null && e.Latitude != null).ToListAsync();
                // This is a deferred LINQ query: the distance filter runs when the caller
                // enumerates the result, not inside this try block. Take(100) keeps the first 100
                // matches in table order, not the 100 nearest.
                var nearbyIncidents = result.Where(e => mapRegion.Center.DistanceTo(
                                             new Position(e.Latitude.Value, e.Longitude.Value)) < 50).Take(100);
                if (nearbyIncidents == null)
                {
                    return new List<Incident>();
                }
                return nearbyIncidents;
            }
            catch (Exception e)
            {
                return new List<Incident>();
            }
        }

        public async Task<Incident> GetIncidentAsync(Guid incidentId)
        {
            return await Execute("GetIncident", async () =>
            {
                var incident = await _incidentsTable.Get(incidentId);
                return incident ?? new Incident();
            }, null);
        }

        public async Task<IEnumerable<Incident>> GetIncidentsAsync(MapSpan mapSpan)
        {
            await Init();
            var result = await _incidentsTable.Table.Where(e => e.Longitude != null && e.Latitude != null).ToListAsync();
            if (result != null)
            {
                return result;
            }
            return new List<Incident>();
        }

        public async Task<Incident> SaveTipOffAsync(Incident incident)
        {
            // Limit the tip offs to 20 objects within the last 24 hours
            var allIncidents = await _incidentsTable.Table.ToListAsync();
            var now = DateTime.Now;
            var yesterday = now.AddDays(-1);
            var reportedNotSoLongIncidents = allIncidents.Where(e => e.ReportedDate > yesterday).ToList();
            if (reportedNotSoLongIncidents != null && reportedNotSoLongIncidents.Count() >= 20)
            {
                UserDialogs.Instance.Alert("You can only submit 20 tip-offs per day");
                // A refusal returns an empty Incident after the alert instead of throwing, so
                // callers must tell it apart from a saved one.
                return new Incident();
            }

            var jsonData = new ItemsModel();
            var generalInfo = new AdditinalInfo { Title = "General" };
            generalInfo.Fields.Add(new FieldItem { FieldName = "DateOfOffence".ToFriendlyName(), Value = incident.DateOfOffence });
            generalInfo.Fields.Add(new FieldItem { FieldName = "TimeOfOffence".ToFriendlyName(), Value = incident.TimeOfOffence });
            generalInfo.Fields.Add(new FieldItem { FieldName = "WhoElseHasKnowledge".ToFriendlyName(), Value = incident.WhoElseHasKnowledge });
            generalInfo.Fields.Add(new FieldItem { FieldName = "SchoolOrCampus".ToFriendlyName(), Value = incident.SchoolOrCampus });
            // Null answers are dropped so the serialized JSON lists only the fields the reporter
            // filled in.
            generalInfo.Fields = generalInfo.Fields.Where(e => e.Value != null).ToList();
            jsonData.Items.Add(generalInfo);
            // Null or empty Suspects both take the else branch, so AbuseSuspect must then be
            // non-null, or JObject.FromObject fails.
            if (incident.Suspects?.Count() > 0)
            {
                foreach (var suspect in incident.Suspects)
                {
                    var info = new AdditinalInfo { Title = "Suspect" };
                    var jObj = JObject.FromObject(suspect);
                    // Each suspect's non-null properties become display fields, with names passed
                    // through ToFriendlyName.
                    var dictionary = jObj.ToObject<Dictionary<string, object>>().Where(e => e.Value != null);
                    foreach (var item in dictionary)
                    {
                        info.Fields.Add(new FieldItem { FieldName = item.Key.ToFriendlyName(), Value = item.Value });
                    }
                    jsonData.Items.Add(info);
                }
            }
            else
            {
                var info = new AdditinalInfo { Title = "Sexual Abuse Suspect" };
                var suspect = incident.AbuseSuspect;
                var jObj = JObject.FromObject(suspect);
                var dictionary = jObj.ToObject<Dictionary<string, object>>().Where(e => e.Value != null);
                foreach (var item in dictionary)
                {
                    info.Fields.Add(new FieldItem { FieldName = item.Key.ToFriendlyName(), Value = item.Value });
                }
                jsonData.Items.Add(info);
            }
            if (incident.Vehicle != null)
            {
                var vehicleInfo = new AdditinalInfo { Title = "Vehicle Details" };
                var vehicle = incident.Vehicle;
                var jObj = JObject.FromObject(vehicle);
                var dictionary = jObj.ToObject<Dictionary<string, object>>().Where(e => e.Value != null);
                foreach (var item in dictionary)
                {
                    vehicleInfo.Fields.Add(new FieldItem { FieldName = item.Key.ToFriendlyName(), Value = item.Value });
                }
                jsonData.Items.Add(vehicleInfo);
            }
            // These objects are cleared after being flattened, so they persist only inside
            // AddtionalJsonInfo. The caller's incident is changed in place.
            incident.Suspects = null;
            incident.AbuseSuspect = null;
            incident.Vehicle = null;
            var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(jsonData);
            incident.AddtionalJsonInfo = jsonString;
            // The returned row is what the table stored, which may differ from the mutated input.
            var savedIncident =  await _incidentsTable.AddOrUpdate(incident);
            return savedIncident;
        }

        public async Task<List<WeatherForecast>> GetWeatherForecastAsync()
        {
            await Init();
            try
            {
                var weatherForecast = await _weatherForecastTable.Table.OrderBy(e => e.Region).ToListAsync();
                return weatherForecast ?? new List<WeatherForecast>();
            }
            catch (Exception e)
            {
                return new List<WeatherForecast>();
            }
        }

        public async Task<bool> SyncWeatherForecastAsync()
        {
            return await Execute("syncWeatherForecast", async () =>
            {
                return await _weatherForecastTable.Pull("syncWeatherForecast", null);
            }, false);
        }

        public async Task<bool> SynchronizeFloodWarningsAsync()
        {
            try
            {
                return await Execute("TimeToGetFloodWarnings", async () =>
                {
                    return await _floodsTable.Pull("floodWarnings", null);
                }, false);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public async Task<List<FloodWarning>> GetFloodWarningsAsync()
        {
            try
            {
                return await Execute("LocalFloodsGetAll", async () =>
                {
                    return await _floodsTable.Table.OrderBy(e => e.Community).ToListAsync();
                }, null);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public async Task UpdateViewedStatus(FloodWarning warning)
        {
            await _floodsTable.AddOrUpdateLolcal(warning);
        }

        /// <summary>
        /// True once an ApiClient exists. The constructor always creates one or throws, so a
        /// constructed instance reports true.
        /// </summary>
        public bool IsInitialized
        {
            get { return _httpClient != null; }
        }

        public async Task<List<Notification>> UnReadNotifications()
        {
            // Unread means not yet opened and not soft-deleted by DeleteMessagesAsync.
            var result = await _notificationsTable.Table.Where(e => e.Opened == false && e.InactiveFlag == false).ToListAsync();
            return result ?? new List<Notification>();
        }

        public async Task<bool> SynchronizeUserNotificationsAsync()
        {
            await Init();
            await Init();
            var userId = SheshaAppSettings.UserId;
            var incidents = new IncidentSettingsServices("favorite").GetAllIncidents();
            // Ids of followed incidents, taken from the "favorite" settings store, used to pick up
            // notifications about those incidents.
            var list = incidents.Select(e => e.Id.ToString()).ToList();
            // The pull keeps notifications sent directly to this user (a ToUserId of 0 means
            // none), type 3 notifications for followed incidents, and type 1 notifications with
            // Target 1. The numeric codes are compared as stored.
            return await _notificationsTable.Pull("syncUserNotifications",
                _notificationsTable.CreateQuery().Where(e =>
                    (e.ToUserId != 0 && e.ToUserId == userId) ||
                    list.Count > 0 && list.Contains(e.IncidentId) && e.NotificationType == 3 ||
                    (e.NotificationType == 1 && e.Target == 1)
                ));
        }

        public async Task<IEnumerable<Notification>> GetAllNotificationsAsync()
        {
            await Init();
            var result = await _notificationsTable.Table.Where(e => !e.InactiveFlag).OrderByDescending(o => o.NotificationDate).ToListAsync();
            // Assumes the query returns a list and never null. An empty result is replaced by a
            // fresh empty list.
            if (result.Any())
                return result;
            return new List<Notification>();
        }

        public async Task<Notification> GetNotificationAsync(Guid incidentId)
        {
            await Init();
            return await ExecuteRemote(async () =>
            {
                var data = await _notificationsTable.Get(incidentId);

                return data;
            }, new Notification());
        }

        public async Task SaveNotificationAsync(Notification notification)
        {
            await Init();
            await ExecuteRemote(async () =>
            {
                // The local row is saved before the server is told, so the opened state is kept on
                // the device even if the tracking call fails.
                await _notificationsTable.AddOrUpdateLolcal(notification);
                if (notification.Opened)
                {
                    // Send to server that notification was opened                   
                    await NotificationOpened(notification.Id);
                }
                return notification;
            }, new Notification());
        }

        public async Task<ApiResponse<bool>> NotificationOpened(Guid id)
        {
            return await Execute("track_notification", async () =>
            {
                var client = new ApiClient();
                var apiRequestPlain = new ApiRequestPlain(SheshaAppSettings.BackendUrl, "api/NotificationApi/NotificationOpened");
                apiRequestPlain.AddPlain("Id", id);
                var result = await client.PostPlainResponse<bool>(apiRequestPlain, SheshaAppSettings.Token);
                return result;
            }, null);
        }

        public async Task<Incident> SaveFollowing(Incident incident)
        {
            // Toggles the flag on the caller's object, so calling it twice restores the original
            // state. The re-read row is returned, or null if none was stored.
            incident.IsFollowing = !incident.IsFollowing;
            await _incidentsTable.AddOrUpdateLolcal(incident);
            var incidents = await _incidentsTable.Table.Where(e => e.Id == incident.Id).ToListAsync();
            return incidents?.FirstOrDefault();
        }

        public string GetTermsAndConditions()
        {
            return "https://policy.terms.example/Policy/TermsAndConditions_1.html";
        }

        public string GetSubmitionTermsAndConditions()
        {
            return "https://policy.terms.example/Policy/TermsAndConditions_2.html";
        }

        public async Task<List<Township>> GetTowns(string ownerId)
        {
            await Init();
            var towns = await Execute("GetTownships", async () =>
            {
                // Both sides are lower-cased so area names match regardless of case. ownerId must
                // not be null.
                var townResults = await _townShipTable.Table.Where(o => o.ParentArea.ToLower() == ownerId.ToLower()).ToListAsync();
                return townResults;
            }, null);
            return towns;
        }

        public async Task SyncTownShips()
        {
            await Init();
            await Execute("SyncTownships", async () =>
            {
                // we don't want to pass in a date as we want a clean up on the device
                var lastDateSync = new DateTime(2017, 11, 11, 10, 00, 00);
                var apiRequest = new ApiParameters(BackendUrl, $"api/townshipapi/GetAllTownship");
                apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
                var result = await _client.GetResponse<List<Township>>(apiRequest, AccessToken);
                if (!result.HasError)
                {
                    // insert into db
                    if (result.Result.Count() > 0)
                    {
                        foreach (var item in result.Result)
                        {
                            await _townShipTable.AddOrUpdateLolcal(item);
                        }
                    }
                }
                return Task.FromResult(true);
            }, null);
        }

        public async Task<Message> SaveMessageAsync(Message comment)
        {
            return await ExecuteRemote(async () =>
            {
                var result = await _messageTable.AddOrUpdateLolcal(comment);
                if (result == null)
                {
                    return comment;
                }

                return result;
            }, null);
        }

        public async Task<IEnumerable<Message>> GetMessagesAsync()
        {
            return await Execute("GetMessages", async () =>
            {
                return await _messageTable.Table.OrderBy(e => e.MessageDateTime).ToListAsync();
            }, null);
        }

        public async Task<IEnumerable<Message>> GetMessagesAsync(string ownerId)
        {
            return await Execute("GetMessagesbyOwner", async () =>
            {
                // Ordering before or after the filter gives the same result: the owner's messages
                // oldest first.
                var result = await _messageTable.Table.OrderBy(o => o.MessageDateTime).Where(o => o.OwnerId == ownerId).ToListAsync();
                return result;
            }, null);
        }

        public async Task DeleteMessagesAsync(string ownerId)
        {
            _sqliteConnection = ModuleLoader.Container.Resolve<ISQLite>().GetAsyncConnection("localstore.db3");

            // Notifications linked to the owner through IncidentId are soft-deleted by setting
            // InactiveFlag, so the reads that filter on that flag no longer show them. Messages
            // are removed outright.
            var notifications = await _notificationsTable.Table.Where(e => e.IncidentId == ownerId).ToListAsync();
            foreach (var notification in notifications)
            {
                notification.InactiveFlag = true;
                // Written straight through the SQLite connection, bypassing the table objects, so
                // no remote sync is triggered from here.
                await _sqliteConnection.InsertOrReplaceAsync(notification);
            }

            var messages = await _messageTable.Table.Where(o => o.OwnerId == ownerId).ToListAsync();

            foreach (var message in messages)
            {
                await _sqliteConnection.DeleteAsync(message);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await completion or catch failures. The Incident
        /// table is dropped from the local file only.
        /// </summary>
        public async void DeleteHistory()
        {
            _sqliteConnection = ModuleLoader.Container.Resolve<ISQLite>().GetAsyncConnection("localstore.db3");
            await _sqliteConnection.DropTableAsync<Incident>();
        }

        /// <summary>
        /// Drops the listed cached tables in sequence in the shared local database. Each drop
        /// awaits the previous one, and none is recreated here.
        /// </summary>
        public async void DropTables()
        {
            _sqliteConnection = ModuleLoader.Container.Resolve<ISQLite>().GetAsyncConnection("localstore.db3");
            await _sqliteConnection.DropTableAsync<Region>();
            await _sqliteConnection.DropTableAsync<SuspectModel>();
            await _sqliteConnection.DropTableAsync<VehicleModel>();
            await _sqliteConnection.DropTableAsync<Favorite>();
            await _sqliteConnection.DropTableAsync<Comment>();
            await _sqliteConnection.DropTableAsync<Incident>();
            await _sqliteConnection.DropTableAsync<Message>();
        }
    }
}
