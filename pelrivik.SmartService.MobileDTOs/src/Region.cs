using System;

using pelrivik.XamUtils.Reposiory.Model;

using Newtonsoft.Json;

using SQLite.Net.Attributes;

namespace pelrivik.SmartService.MobileDTOs
{
    public class Region :BaseModel<Guid>
    {
        public Region()
        {
            Name = string.Empty;
            // Unknown is 99 because RegionTypes has no zero member, so a new region never sits at
            // 0.
            RegionType = (int)RegionTypes.Unknown;
        }
        /// <summary>
        /// ParentRegion is looked up locally from this id. A null ParentRegionId leaves nothing to
        /// look up.
        /// </summary>
        public string ParentRegionId { get; set; }

        public string Name { get; set; }
        public int? RegionType { get; set; }
        public int? Flags { get; set; }

        //Navigation lookups - these are not passed from API, instead they are looked up locally from the database
        [Ignore, JsonIgnore]
        public Region ParentRegion { get; set; }
    }
}
