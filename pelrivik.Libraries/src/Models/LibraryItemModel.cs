using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// One item of a library (a document, web page, video, gallery or mixed content), synced from
    /// LibraryItemApi.
    /// </summary>
    public class LibraryItemModel : BaseModel<Guid>
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public string LibraryId { get; set; }

        public string Folder { get; set; }

        public string LibraryCategoryName { get; set; }

        /// <summary>
        /// A ContentType value.
        /// </summary>
        public int? LibraryContentType { get; set; }

        /// <summary>
        /// The stored file of a document.
        /// </summary>
        public long? ContentId { get; set; }

        /// <summary>
        /// 1 when the document may be exported from the viewer.
        /// </summary>
        public int CanExport { get; set; }

        public bool ShowHintText { get; set; }

        public string HintText { get; set; }

        public string Icon { get; set; }

        public int OrderIndex { get; set; }

        /// <summary>
        /// The entries of a mixed-content or gallery item: a JSON array of LibraryContent.
        /// </summary>
        public string JSONInfo { get; set; }
    }
}
