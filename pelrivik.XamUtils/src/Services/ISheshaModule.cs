using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// Pluggable feature module; each hook is called at a stage of the app lifecycle.
    /// </summary>
    public interface ISheshaModule
    {
        Task AppInitialized();

        Task AfterLoginInitAsync();

        Task<IList<InboxItem>> GetInboxItems();

        /// <summary>
        /// Both sync and async sidebar variants exist; modules may build items either way.
        /// </summary>
        IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user);

        Task<IList<SidebarMenuItem>> GetSidebarItemsAsync(SidebarSectionType sectionType, Employee user);

        Task AfterLogingOut();

        Task Synchronise();

        Task DeleteTableInfo();

        Task InAppBackgroundTask();
    }
}
