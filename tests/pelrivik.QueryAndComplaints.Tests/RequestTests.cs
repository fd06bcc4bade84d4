using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using pelrivik.Libraries;
using pelrivik.XamUtils.Models.Enum;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class RequestTests : QacTest
    {
        /// <summary>
        /// Adds the libraries module so that the Policies library and its Contact me button exist.
        /// </summary>
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(LibrariesModule));

        [Fact]
        public void A_library_s_contact_me_sends_a_request_with_the_items_checked()
        {
            WriteBackend("IncidentTypeApi.json", "[{'Id':'eb65b91c-5f86-4e8d-a5e4-01feeeb5ba66','Name':'Library request','HintText':'Tell us what you need','LastUpdatedTimestamp':'2024-05-01T08:00:00'}]");
            WriteBackend("LibraryApi.json", "[{'Id':'0a5e1c7e-0000-4000-8000-000000000001','Title':'Policies','OrderIndex':1}]");
            WriteBackend("LibraryItemApi.json", @"[
                {'Id':'1e000000-0000-4000-8000-000000000001','LibraryId':'0a5e1c7e-0000-4000-8000-000000000001','Folder':'HR','LibraryCategoryName':'Policies','Name':'Leave policy','Description':'Leave days','LibraryContentType':2},
                {'Id':'1e000000-0000-4000-8000-000000000002','LibraryId':'0a5e1c7e-0000-4000-8000-000000000001','Folder':'HR','LibraryCategoryName':'Conduct','Name':'Code of conduct','Description':'How we work','LibraryContentType':2}]");
            LogIn();
            // The URL comes from the module's own sidebar item for Policies, so the test follows
            // wherever the module points.
            Open("Navigation/" + new LibrariesModule(App.Container).GetSidebarItemsAsync(SidebarSectionType.Menu, null).Result.Single(i => i.Title == "Policies").Url);
            Screen.Do("tap HR");

            var form = Screen.Do("tap Contact me");
            Assert.Contains("Tell us what you need", form);
            // The form must be shown after loading has ended.
            Assert.DoesNotContain("[busy]", form);
            // Counts the matches: two checked items split the text into three parts, and 3 - 1 =
            // 2.
            Assert.Equal(2, Screen.Do("toggle SelectAll").Split("IsSelected: (on)").Length - 1);
            Screen.Do("type Description Please send the forms");
            // Without tokens.json the submit fails, and the app reports no internet but keeps the
            // typed description. The contents are saved so they can be put back.
            var tokens = File.ReadAllText(Path.Combine(BackendFolder, "tokens.json"));
            File.Delete(Path.Combine(BackendFolder, "tokens.json"));
            var refused = Screen.Do("tap Submit");
            Assert.Contains("(toast: No internet. Failed to submit report.)", refused);
            Assert.Contains("Please send the forms", refused);

            File.WriteAllText(Path.Combine(BackendFolder, "tokens.json"), tokens);
            // Same form and same description, now with the tokens restored.
            var home = Screen.Do("tap Submit");

            Assert.Contains("Home ==", home);
            var stored = Stored("IncidentApi").Single();
            Assert.Equal(("Please send the forms", "eb65b91c-5f86-4e8d-a5e4-01feeeb5ba66"), ((string)stored["Description"], (string)stored["IncidentTypeId"]));
            var items = JObject.Parse((string)stored["AddtionalJsonInfo"])["Items"].Single()["Fields"];
            // The expected order is not the order of the items in LibraryItemApi.json. Both items
            // land in one Items entry.
            Assert.Equal(new[] { "How we work", "Leave days" }, items.Select(f => (string)f["FieldName"]));
        }
    }
}
