using pelrivik.XamUtils.Services;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Models;
using System.Reflection;
using Xamarin.Forms;
using System.Net.Http.Headers;
using pelrivik.XamUtils;
using pelrivik.Statics;
using pelrivik.XamUtils.ApiClient;
using System.Net.Http;
using Prism.Services;
using pelrivik.EmployeeApp.ViewModels;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;

namespace pelrivik.EmployeeApp.Services
{
    public class EmployeeAppDataService : BackendProvider, IEmployeeAppDataService
    {
        private readonly IUnityContainer _unityContainer;
        public EmployeeAppDataService(IUnityContainer container)
        {
            _unityContainer = container;
        }

        public async Task<List<Exception>> SyncAsync()
        {

            var exceptionList = new List<Exception>();
            var inboxItems = new List<InboxItem>();
            
            
            var modules = await ModuleLoader.GetModules();

            foreach (var moduleInfo in modules)
            {
                if (moduleInfo.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                {
                    try
                    {
                        var moduleType = moduleInfo.AsType();
                        var module =  _unityContainer.Resolve(moduleType);

                        await (module as ISheshaModule).AfterLoginInitAsync();

                        IList<InboxItem> moduleInboxItems = await (module as ISheshaModule).GetInboxItems();
                        inboxItems.AddRange(moduleInboxItems);

                    }
                    catch (Exception ex)
                    {
                        exceptionList.Add(ex);
                    }
                }
            }

            var inboxItemUnread = inboxItems.Where(e => e.IsRead == false).ToList();
            var badgenotication = ModuleLoader.Container.Resolve<IBadgeNotification>();
            SheshaAppSettings.NotificationBadge = inboxItemUnread.Count();
            badgenotication.SetBadge(SheshaAppSettings.NotificationBadge);

            return exceptionList;
        }

        public async Task<List<Exception>> InAppSyncAsync() {

            var exceptionList = new List<Exception>();
            var inboxItems = new List<InboxItem>();

            var modules = await ModuleLoader.GetModules();

            foreach (var moduleInfo in modules)
            {
                if (moduleInfo.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                {
                    try
                    {
                        var moduleType = moduleInfo.AsType();
                        var module = _unityContainer.Resolve(moduleType);

                        await (module as ISheshaModule).InAppBackgroundTask();

                        IList<InboxItem> moduleInboxItems = await (module as ISheshaModule).GetInboxItems();
                        inboxItems.AddRange(moduleInboxItems);

                    }
                    catch (Exception ex)
                    {
                        exceptionList.Add(ex);
                    }
                }
            }

            var inboxItemUnread = inboxItems.Where(e => e.IsRead == false).ToList();
            var badgenotication = ModuleLoader.Container.Resolve<IBadgeNotification>();
            SheshaAppSettings.NotificationBadge = inboxItemUnread.Count();
            badgenotication.SetBadge(SheshaAppSettings.NotificationBadge);

            return exceptionList;
        }

        public async Task<AppUpdate> GetAppUpdate() {

            
            return await Execute("GetAppUpdates", async () => {

                var deviceType = Xamarin.Forms.Device.RuntimePlatform == "Android" ? "1" : "2";

                var parameters = new ApiParameters(BackendUrl,$"api/AppUpdateApi/GetAppUpdate?osType={deviceType}");
                parameters.AddHeader("Accept-Encoding", "gzip, deflate");
                var result = await _client.GetResponse<AppUpdate>(parameters, AccessToken);
                SheshaAppSettings.AppUpdate = result.Result;
                return result.Result;
            }, null);
        }
    }
}
