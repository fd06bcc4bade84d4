using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Models;

namespace pelrivik.Facilities.Services
{
    /// <summary>
    /// Facilities and their comments, kept in the local store that SynchronizeFacilitiesAsync
    /// fills from the backend; comments are saved on the backend too.
    /// </summary>
    public interface IDataService
    {
        Task<bool> SynchronizeFacilitiesAsync();
        Task<List<Station>> GetAllFacilitiesAsync();
        Task<Station> GetAllFacilityAsync(Guid id);
        Task<Comment> SaveCommentAsync(Comment comment);
        Task<IEnumerable<Comment>> GetCommentsAsync(string facilityId);
        Task<List<ReferenceList>> UpdateReferenceList();
    }
}
