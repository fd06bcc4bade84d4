using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pelrivik.Tests;

namespace pelrivik.QueryAndComplaints.Tests
{
    /// <summary>The app with the incidents module, and incidents and their types on the server.</summary>
    public abstract class QacTest : AppTest
    {
        protected const string PotholeId = "5f1d2c3b-0000-4000-8000-000000000001";
        protected const string StreetlightId = "5f1d2c3b-0000-4000-8000-000000000002";
        protected const string PotholeTypeId = "7a000000-0000-4000-8000-000000000001";

        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(QueryAndComplaintsModule));

        /// <summary>Each test's app is a new process: the module's data client, kept in a static, starts unset.</summary>
        protected QacTest()
        {
            typeof(QueryAndComplaintsModule).GetField("_dataClient", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Two incidents: Ann's pothole (with a comment) and someone else's streetlight.</summary>
        protected static void WriteIncidents() => WriteBackend("IncidentApi.json", $@"[
            {{'Id':'{PotholeId}','Title':'Pothole','Description':'Deep hole on Main Rd','RefNo':'INC-001','IncidentTypeId':'{PotholeTypeId}','IncidentStatus':1,
              'ReportedByUserId':7,'ReportedDate':'2024-05-02T08:00:00','Latitude':-30.56,'Longitude':22.94,'LastUpdatedTimestamp':'2024-05-02T08:00:00'}},
            {{'Id':'{StreetlightId}','Title':'Streetlight out','Description':'Dark corner','RefNo':'INC-002','IncidentStatus':3,
              'ReportedByUserId':9,'ReportedDate':'2024-05-01T08:00:00','LastUpdatedTimestamp':'2024-05-01T08:00:00'}}]");

        /// <summary>The pothole type: for staff (flag 16), description and location required.</summary>
        protected static void WriteIncidentTypes() => WriteBackend("IncidentTypeApi.json", $@"[
            {{'Id':'{PotholeTypeId}','Name':'Pothole','Category':'Roads','HintText':'Tell us where the hole is','Flags':16,'DescriptionField':3,'LocationField':3,
              'LocationFieldLabel':'Where is it?','OrderIndex':1,'LastUpdatedTimestamp':'2024-05-01T08:00:00'}}]");

        /// <summary>A ward around the app's default location, where reports may come from.</summary>
        protected static void WriteWard() => WriteBackend("Wards.json", "[{'Name':'Ward 1','MinLatitude':-31,'MaxLatitude':-30,'MinLongitude':22,'MaxLongitude':23}]");

        /// <summary>The rows the server stored in a set.</summary>
        protected static JArray Stored(string set)
        {
            var path = Path.Combine(BackendFolder, set + ".json");
            return File.Exists(path) ? (JArray)JToken.ReadFrom(new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None }) : new JArray();
        }
    }
}
