/*
 * A township with a long key, the parent area's id and the parent area's name as text.
 */
using pelrivik.XamUtils.Reposiory.Model;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace pelrivik.SmartService.MobileDTOs
{
    public class Township : BaseModel<long>
    {
        public string Name { get; set; }
        public long ParentAreaId { get; set; }
        public string ParentArea { get; set; }

    }
}
