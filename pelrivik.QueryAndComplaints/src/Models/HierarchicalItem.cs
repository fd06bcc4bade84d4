using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// An incident category or sub-category; ParentId is the category above it, empty at the top.
    /// A leaf's Id is the incident type's id.
    /// </summary>
    public class HierarchicalItem : BaseModel<string>
    {
        public string Name { get; set; }

        public string ParentId { get; set; }
    }
}
