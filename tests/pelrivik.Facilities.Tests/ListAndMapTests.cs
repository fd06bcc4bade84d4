using System.Linq;
using Xunit;

namespace pelrivik.Facilities.Tests
{
    public class ListAndMapTests : FacilitiesTest
    {
        [Fact]
        public void The_list_shows_the_synced_facilities_and_a_tap_opens_the_details()
        {
            var list = OpenList();
            // With no location fix, rows are ordered by name.
            Assert.Equal(new[] { "Athlone Library", "Mobile Clinic", "Zola Clinic" }, Rows(list));
            Assert.Contains("1 Long St", list);

            var details = Screen.Do("tap Zola Clinic");
            Assert.Contains("== <- Zola Clinic ==", details);
            Assert.Contains("0211234567", details);
            Assert.Contains("Friendly staff", details);
            Assert.Contains("(pin) Zola Clinic", details);
        }

        [Fact]
        public void The_map_shows_a_pin_per_facility_with_a_position_and_a_callout_opens_its_details()
        {
            OpenList();
            var map = Screen.Do("tap fa_map.png");
            Assert.Contains("[map]", map);
            Assert.Contains("(pin) Athlone Library", map);
            Assert.Contains("(pin) Zola Clinic", map);
            // Mobile Clinic has no position, so it gets no pin but is still listed.
            Assert.DoesNotContain("(pin) Mobile Clinic", map);

            Assert.Contains("== <- Athlone Library ==", Screen.Do("tap Athlone Library"));
        }

        [Theory]
        [InlineData(true, new[] { "Mobile Clinic", "Zola Clinic", "Athlone Library" })] // no position: distance 0
        [InlineData(false, new[] { "Athlone Library", "Mobile Clinic", "Zola Clinic" })]
        public void With_location_on_the_nearest_come_first_else_the_list_is_by_name(bool locationOn, string[] order)
        {
            if (locationOn) // the phone's GPS fix, as the device's command line gives it
                Plugin.Geolocator.CrossGeolocator.Current.Fix = new Plugin.Geolocator.Abstractions.Position { Latitude = -33.925, Longitude = 18.42 };
            var list = OpenList();
            Assert.Equal(order, Rows(list));
            // 556 m is Zola's distance. It lies 0.005° of latitude south of the fix, and 0.005 ×
            // about 111.2 km ≈ 556 m. No distance shows without a fix.
            Assert.Equal(locationOn, list.Contains("556 m"));
        }

        [Fact]
        public void The_type_filters_keep_only_facilities_of_that_type()
        {
            OpenList();
            Assert.Equal(new[] { "Mobile Clinic", "Zola Clinic" }, Rows(Screen.Do("tap Clinic")));
            Assert.Equal(new[] { "Athlone Library" }, Rows(Screen.Do("tap Library")));
            // All Facilities clears the type filter, bringing back all three.
            Assert.Equal(3, Rows(Screen.Do("tap All Facilities")).Count);
        }

        [Fact]
        public void The_search_matches_names_in_any_case_and_says_when_nothing_matches()
        {
            OpenList();
            Assert.Equal(new[] { "Mobile Clinic", "Zola Clinic" }, Rows(Screen.Do("type PickerSearchBar CLINIC")));

            var none = Screen.Do("type PickerSearchBar museum");
            Assert.Empty(Rows(none));
            Assert.Contains("Cannot find the results", none);

            // An empty search restores the full list.
            Assert.Equal(3, Rows(Screen.Do("type PickerSearchBar")).Count);
        }
    }
}
