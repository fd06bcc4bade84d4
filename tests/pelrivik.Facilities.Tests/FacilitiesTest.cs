using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using pelrivik.Tests;

namespace pelrivik.Facilities.Tests
{
    /// <summary>
    /// The app with the facilities module, and the facilities the server holds: a clinic in Cape
    /// Town with a comment, a library in Johannesburg and a clinic with no position.
    /// </summary>
    public abstract class FacilitiesTest : AppTest
    {
        protected const string ZolaId = "aaaaaaaa-0000-0000-0000-000000000001";

        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(FacilitiesModule));

        protected FacilitiesTest()
        {
            Plugin.Geolocator.CrossGeolocator.Current.Fix = null;
            WriteBackend("ReferenceList.json", "[{'NameSpace':'smartservice','Name':'FacilityType','Items':[{'Id':1,'Name':'Clinic'},{'Id':2,'Name':'Library'}]}]");
            WriteBackend("StationApi.json", @"[
                {'Id':'aaaaaaaa-0000-0000-0000-000000000001','Name':'Zola Clinic','Address':'1 Long St','FacilityType':1,'Latitude':-33.93,'Longitude':18.42,
                 'ContactNumber':'0211234567','ContactEmail':'zola@example.org','LastUpdatedTimestamp':'2026-01-01T00:00:00Z',
                 'Comments':[{'Id':'cccccccc-0000-0000-0000-000000000001','OwnerId':'aaaaaaaa-0000-0000-0000-000000000001','Text':'Friendly staff','PostedDate':'2026-01-02T00:00:00','PostedByUserId':9}]},
                {'Id':'aaaaaaaa-0000-0000-0000-000000000002','Name':'Athlone Library','Address':'2 Main Rd','FacilityType':2,'Latitude':-26.20,'Longitude':28.04,'LastUpdatedTimestamp':'2026-01-01T00:00:00Z','Comments':[]},
                {'Id':'aaaaaaaa-0000-0000-0000-000000000003','Name':'Mobile Clinic','FacilityType':1,'LastUpdatedTimestamp':'2026-01-01T00:00:00Z','Comments':[]}]");
        }

        /// <summary>Logs in (the facilities sync) and opens the list as the side menu's item does.</summary>
        protected string OpenList()
        {
            LogIn();
            return Open("Navigation/FacilityListPage?Title=Service points");
        }

        protected string OpenZola()
        {
            OpenList();
            return Screen.Do("tap Zola Clinic");
        }

        /// <summary>The comments the server stored.</summary>
        protected static List<JObject> ServerComments()
        {
            var file = Path.Combine(BackendFolder, "CommentApi.json");
            return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)).OfType<JObject>().ToList() : new List<JObject>();
        }

        /// <summary>The facilities' names in the order the list shows them.</summary>
        protected static List<string> Rows(string screen) =>
            screen.Replace("\r", "").Split('\n').Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\d+\) ")).Select(l => l.Substring(l.IndexOf(") ") + 2)).ToList();
    }
}
