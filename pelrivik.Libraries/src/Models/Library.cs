using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// One library of the organisation, synced from LibraryApi; a home tile and a side-menu entry.
    /// </summary>
    public class Library : BaseModel<Guid>
    {
        public string Title { get; set; }

        /// <summary>
        /// The icon-font glyph as escaped text, e.g. "\uE948".
        /// </summary>
        public string Icon { get; set; }

        public int OrderIndex { get; set; }

        /// <summary>
        /// A SmartService LibraryTypes value: a publication holds posts, a normal library items.
        /// </summary>
        public int? LibraryType { get; set; }
    }
}
