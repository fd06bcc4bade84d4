using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;

namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// Base for app modules: every hook is a no-op, so a module overrides only the hooks it needs.
    /// </summary>
    public class BaseModule : ISheshaModule
    {
        public virtual async Task AfterLogingOut()
        {
        }

        public virtual async Task AfterLoginInitAsync()
        {
        }

        public virtual async Task AppInitialized()
        {
        }

        /// <summary>
        /// Returns an empty list, never null, so callers can merge results from all modules without
        /// null checks.
        /// </summary>
        public virtual async Task<IList<InboxItem>> GetInboxItems()
        {
            return new List<InboxItem>();
        }

        public virtual IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            return new List<SidebarMenuItem>();
        }

        /// <summary>
        /// Async counterpart of GetSidebarItems; the base always yields an empty list, so it does
        /// not delegate to the sync overload.
        /// </summary>
        public virtual async Task<IList<SidebarMenuItem>> GetSidebarItemsAsync(SidebarSectionType sectionType, Employee user)
        {
            return await Task.FromResult(new List<SidebarMenuItem>());
        }

        public virtual async Task Synchronise()
        {

        }

        public virtual async Task DeleteTableInfo()
        {

        }

        /// <summary>
        /// Completes at once; an override runs whatever background work the module needs.
        /// </summary>
        public virtual async Task InAppBackgroundTask()
        {
            await Task.FromResult(true);
        }
    }
}
