using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using pelrivik.Tests;

namespace pelrivik.Events.Tests
{
    /// <summary>
    /// The app with the events module, and the programme the server holds: a conference with a
    /// place on the map and RSVP, and a team-building day without either.
    /// </summary>
    public abstract class EventsTest : AppTest
    {
        protected const string SummitId = "11111111-1111-1111-1111-111111111111";

        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(EventsModule));

        protected static void WriteProgramme() => WriteBackend("EventApi.json", @"[
            {'Id':'11111111-1111-1111-1111-111111111111','Name':'Summit','Venue':'Hall A','EventDate':'2026-03-05T00:00:00','StartTime':'09:00:00','EndTime':'11:30:00',
             'EventCategory':1,'AllowRsvp':true,'Latitude':-33.92,'Longitude':18.42,'PresenterName':'Dr Mo','EventImageId':'5','LastUpdatedTimestamp':'2026-01-01T00:00:00Z'},
            {'Id':'22222222-2222-2222-2222-222222222222','Name':'Hike','Venue':'Table Mountain','EventDate':'2026-03-06T00:00:00','StartTime':'08:00:00',
             'EventCategory':2,'AllowRsvp':true,'LastUpdatedTimestamp':'2026-01-01T00:00:00Z'}]");

        /// <summary>The answers the server stored.</summary>
        protected static List<JObject> StoredRsvps()
        {
            var file = Path.Combine(BackendFolder, "RsvpResponse.json");
            return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)).OfType<JObject>().ToList() : new List<JObject>();
        }
    }
}
