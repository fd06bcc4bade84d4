using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.SmartService.MobileDTOs;

namespace pelrivik.Contacts.Services
{
    /// <summary>
    /// Data access used by the contacts view models and converters through
    /// ContactsModule.DataClient.
    /// </summary>
    public interface IDataService
    {
        Task<IEnumerable<Contact>> GetAllContactsAsync();
        Task<bool> SynchronizeContactsAsync();
        Task<IEnumerable<Region>> GetAllRegionsAsync();
        Task<System.Collections.Generic.List<Contact>> SearchEmployeeAsync(string term);
    }
}
