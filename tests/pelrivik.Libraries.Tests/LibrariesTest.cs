using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.Tests;
using pelrivik.XamUtils.Models.Enum;

namespace pelrivik.Libraries.Tests
{
    /// <summary>The app with LibrariesModule, on the phone with the head's downloads, encryption, share sheet and orientation.</summary>
    public abstract class LibrariesTest : AppTest
    {
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(LibrariesModule));

        /// <summary>Opens the library titled so from the side menu, as the shell does with its entries.</summary>
        protected string OpenLibrary(string title) =>
            Open("Navigation/" + new LibrariesModule(App.Container).GetSidebarItemsAsync(SidebarSectionType.Menu, null).Result.Single(i => i.Title == title).Url);
    }
}
