using System.IO;
using System.Linq;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class ReportIncidentTests : QacTest
    {
        /// <summary>
        /// Leaves the Pothole report form open. The ward is written so that a location can fall
        /// inside one.
        /// </summary>
        private string OpenReportForm()
        {
            WriteIncidentTypes();
            WriteWard();
            LogIn();
            // The group header proves the picker page rendered before Pothole is tapped.
            Assert.Contains("-- Roads --", Open("Navigation/IncidentTypePickerPage"));
            return Screen.Do("tap Pothole");
        }

        [Fact]
        public void A_report_with_its_map_location_and_a_photo_is_stored_on_the_server_and_its_number_shown()
        {
            // "answer hole.jpg" below picks this file from the gallery folder, so the file must
            // exist before the picker opens.
            Directory.CreateDirectory(Path.Combine(AppFolder, "DCIM"));
            File.WriteAllBytes(Path.Combine(AppFolder, "DCIM", "hole.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2 });
            var form = OpenReportForm();
            Assert.Contains("Tell us where the hole is", form);

            // Done accepts the position the map opens on, so the latitude asserted below depends
            // on that starting point.
            Assert.Contains("Location ==", Screen.Do("tap Where is it?"));
            Screen.Do("tap Done");
            Screen.Do("type Description Deep hole");
            Screen.Do("tap Media");
            Screen.Do("answer Choose from gallery");
            Screen.Do("answer hole.jpg");
            var home = Screen.Do("tap Submit");

            Assert.Contains("Home ==", home);
            Assert.Contains("Incident INC00001", home);
            var stored = Stored("IncidentApi").Single();
            Assert.Equal(("Pothole", "Deep hole", PotholeTypeId, 7L), ((string)stored["Title"], (string)stored["Description"], (string)stored["IncidentTypeId"], (long)stored["ReportedByUserId"]));
            Assert.Equal(-30.559482, (double)stored["Latitude"]);
            // This fixed string is tied to the bytes written at the top, so change both together.
            Assert.Equal("/9j/4AEC", (string)stored["ImageBase64"]);
        }

        [Fact]
        public void The_report_needs_the_type_s_required_fields_and_a_location_inside_a_ward()
        {
            OpenReportForm();
            Assert.Contains("The location of the incident must be specified.", Screen.Do("tap Submit"));
            Screen.Do("answer OK");
            Screen.Do("tap Where is it?");
            Screen.Do("tap Done");
            Assert.Contains("A description must be provided.", Screen.Do("tap Submit"));
            Screen.Do("answer OK");

            // With no wards on the backend, any location is outside one. The checks fire one per
            // submit: location, then description, then ward.
            WriteBackend("Wards.json", "[]");
            Screen.Do("type Description Deep hole");
            Assert.Contains("your incident falls outside", Screen.Do("tap Submit"));
            Assert.Empty(Stored("IncidentApi"));
        }
    }
}
