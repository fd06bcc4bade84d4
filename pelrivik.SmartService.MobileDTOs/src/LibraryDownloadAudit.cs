/*
 * A record of one library item download: when it happened, which item and file, and the target
 * flags. Every property is virtual.
 */
using System;

using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
    public class LibraryDownloadAudit : BaseModel<Guid>
    {
        public virtual DateTime? DownloadDate { get; set; }
        public virtual long? TargetFlags { get; set; }
        public virtual string LibraryItemName { get; set; }
        public virtual string FileName { get; set; }
    }
}
