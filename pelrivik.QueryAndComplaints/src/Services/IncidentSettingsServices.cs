using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Services
{
    public class IncidentSettingsServices
    {
        private readonly string _key;

        public IncidentSettingsServices(string key)
        {
            _key = key;
        }

        public List<Incident> GetAllIncidents()
        {
            try
            {
                var json = LocalSettingsHelper.Get(_key, string.Empty);
                // Stored favourites are returned newest-reported first; an empty or blank setting
                // gives an empty list rather than null.
                return string.IsNullOrWhiteSpace(json) ? new List<Incident>() : JsonConvert.DeserializeObject<List<Incident>>(json).OrderByDescending(e => e.ReportedDate).ToList();
            }
            catch (Exception)
            {
                // Any failure in reading or parsing gives null, so callers that dereference the
                // result throw, and InsertSetting and RemoveItem then return false.
                return null;
            }
        }

        /// <summary>
        /// Membership is decided by Id alone, so an incident with changed fields but the same Id is
        /// still treated as already favourited and gets removed.
        /// </summary>
        public async Task<bool> Toggle(Incident incident)
        {
            if (GetAllIncidents().Select(e => e.Id).Contains(incident.Id))
                return await RemoveItem(incident);
            else
                return await InsertSetting(incident);
        }

        public bool IsFavorite(Incident incident)
        {
            return GetAllIncidents().Select(e => e.Id).Contains(incident.Id);
        }

        /// <summary>
        /// isFavorite only controls the server call; the incident is stored locally in either case.
        /// A duplicate Id returns false without touching either store.
        /// </summary>
        public async Task<bool> InsertSetting(Incident incident, bool isFavorite = true)
        {
            try
            {
                var incidents = GetAllIncidents();
                if (incidents.Select(e => e.Id).Contains(incident.Id))
                    return false;

                incidents.Add(incident);

                // The local list is written before the server call, so if the server call throws,
                // the item stays stored locally even though false is returned.
                LocalSettingsHelper.Set(_key, JsonConvert.SerializeObject(incidents));

                if (isFavorite)
                    await QueryAndComplaintsModule.DataClient.SaveFavoriteAsync(new Favorite { OwnerId = incident.Id.ToString(), UserId = SheshaAppSettings.GetUserInfo().UserId.ToString() });

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        public async Task<bool> RemoveItem(Incident incident)
        {
            try
            {
                var incidents = GetAllIncidents();

                var toRemove = incidents.FirstOrDefault(e => e.Id == incident.Id);

                // If no match exists, toRemove is null and Remove does nothing, but the list is
                // still rewritten and the server removal is still requested.
                incidents.Remove(toRemove);

                LocalSettingsHelper.Set(_key, JsonConvert.SerializeObject(incidents));

                await QueryAndComplaintsModule.DataClient.RemoveFavoriteAsync(incident.Id.ToString());

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

    }
}
