using pelrivik.QueryAndComplaints.Models;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.ApiClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;
using Station = pelrivik.SmartService.MobileDTOs.Station;

namespace pelrivik.QueryAndComplaints.Services
{
    /// <summary>
    /// Data access for the app, covering both the offline store and the server. Get methods read
    /// stored data and Synchronize/Sync methods pull from the server; the bool results report
    /// whether a sync succeeded.
    /// </summary>
    public interface IDataService
    {
        Task<IEnumerable<Region>> GetAllRegionsAsync();        
        Task<Station> GetFacilityAsync(Guid facilityId);
        Task<IEnumerable<Incident>> GetAllIncidentsAsync();
        /// <summary>
        /// Overload limited to the incidents of the given user id, where the parameterless overload
        /// returns every incident.
        /// </summary>
        Task<IEnumerable<Incident>> GetAllIncidentsAsync(long user);
        Task SaveFavoriteAsync(Favorite favorite);
        /// <summary>
        /// The flag defaults to true, which marks the saved incident as having local changes still
        /// to push; pass false when storing data that came from the server.
        /// </summary>
        Task<Incident> SaveIncidentAsync(Incident incident, bool hasUnpushedDataChanges = true);
        Task<Comment> SaveCommentAsync(Comment comment);
        Task<IEnumerable<IncidentType>> GetAllIncidentTypesAsync();
        Task<ApiResponse<bool>> NotificationOpened(Guid id);
        Task<bool> SynchronizeUserIncidentsAsync();
        Task<IEnumerable<Comment>> GetCommentsAsync(string ownerId);
        Task<IEnumerable<Incident>> GetAllIncidentsAroundMeAsync();
        Task<Incident> SaveFollowing(Incident incident);
        Task<Incident> GetIncidentAsync(Guid incidentId);
        Task<Message> SaveMessageAsync(Message comment);
        Task<IEnumerable<Message>> GetMessagesAsync();
        Task<IEnumerable<Message>> GetMessagesAsync(string ownerId);
        /// <summary>
        /// Returns incidents inside the visible map region, so call it again whenever the map span
        /// changes.
        /// </summary>
        Task<IEnumerable<Incident>> GetIncidentsAsync(MapSpan mapSpan);
        Task DeleteMessagesAsync(string ownerId);
        Task<Incident> SaveTipOffAsync(Incident incident);
        string GetTermsAndConditions();
        Task<Notification> GetNotificationAsync(Guid id);
        /// <summary>
        /// Returns a List rather than IEnumerable, so callers may change the result in place.
        /// </summary>
        Task<List<Township>> GetTowns(string ownerId);
        Task SyncTownShips();
        Task SaveNotificationAsync(Notification notification);
        string GetSubmitionTermsAndConditions();
        Task<bool> SynchronizeUserNotificationsAsync();
        Task<Incident> GetIncidentId(string refno);
        Task<IEnumerable<Notification>> GetAllNotificationsAsync();
        Task<bool> SynchronizeIncidentTypesAsync();
        Task<bool> SynchronizeRegionsAsync();
        void DropTables();
        void DeleteHistory();
        Task RemoveFavoriteAsync(string v);
        Task<IEnumerable<Favorite>> GeFavoritesAsync(string ownerId);
        Task<IncidentType> GetIncidentTypeAsync(Guid incidentTypeId);
        Task<List<WeatherForecast>> GetWeatherForecastAsync();
        Task<bool> SyncWeatherForecastAsync();
        Task<List<HierarchicalItem>> GetHierarchicalItemsList();
        Task<List<HierarchicalItem>> GetHierarchicalItemsList(string parentId);
        Task SyncHierarchicalItems();
        /// <summary>
        /// Asks the server about the given coordinates; the ApiResponse wrapper carries the outcome
        /// of the call as well as the result.
        /// </summary>
        Task<ApiResponse<ResultModel>> CheckGeoFence(double latitude, double longitude);

        Task<bool> SynchronizeFloodWarningsAsync();
        Task<List<FloodWarning>> GetFloodWarningsAsync();
        /// <summary>
        /// Records that the given flood warning has been seen.
        /// </summary>
        Task UpdateViewedStatus(FloodWarning warning);
    }
}
