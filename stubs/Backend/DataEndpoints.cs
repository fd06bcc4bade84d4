// Stands in for the app's server: the generic entity sets the app syncs ("ServiceApi": GetAll with
// $filter and lastUpdatedTime, AddOrUpdate, Delete, Get) and the module-specific
// calls, each answered from the sets in the data folder.
using System.Globalization;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static partial class BackendServer
    {
        /// <summary>
        /// Registers the server's HTTP routes through the given `on` callback, which takes a
        /// method, a route template, a flag and a handler, in two groups: generic entity routes
        /// keyed by the {api} route segment, and module-specific routes. Set keeps the users,
        /// organisations and tokens sets out of the generic routes. GetAll narrows rows by an OData
        /// $filter and by a LastUpdatedTimestamp at or after lastUpdatedTime, while Delete keeps
        /// the row but sets InactiveFlag and refreshes its timestamp. Handlers work on JSON rows in
        /// r.Store, either reading a whole set with Rows, changing it in place and writing it back
        /// with Save, or sending one row to Upsert; what a handler returns is the answer, with
        /// Reply values for not-found, errors and files. Base64 pictures and uploads are kept
        /// through AddFile, and FileReply serves them with a content type guessed from the file
        /// name, falling back to application/octet-stream.
        /// </summary>
        static readonly string[] Reserved = { Store.Users, Store.Organisations, Store.Tokens };

        static string Set(Req r) => r.Route("api") is string api && !Reserved.Contains(api, StringComparer.OrdinalIgnoreCase) ? api : null;

        static void MapEntities(Action<string, string, bool, Func<Req, object>> on)
        {
            on("GET", "api/{api}/GetAll", false, r =>
            {
                if (Set(r) == null)
                    return Reply.NotFound;
                IEnumerable<JObject> rows = r.Store.Objects(Set(r));
                if (!string.IsNullOrWhiteSpace(r.Query("$filter")))
                    rows = rows.Where(ODataFilter.Parse(r.Query("$filter")));
                if (Store.ParseTime(r.Query("lastUpdatedTime")) is DateTimeOffset since)
                    rows = rows.Where(row => Store.ParseTime(Store.Text(row["LastUpdatedTimestamp"])) >= since);
                return rows.ToList();
            });

            on("POST", "api/{api}/AddOrUpdate", false, r =>
            {
                if (Set(r) == null || r.Body is not JObject row)
                    return Reply.Error(400, "Expected one JSON object.");
                // A new incident gets its reference number from the server.
                if (string.Equals(Set(r), "IncidentApi", StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(Store.Text(row["RefNo"])))
                    row["RefNo"] = $"INC{r.Store.Objects("IncidentApi").Count() + 1:D5}";
                // A row sent with a picture (a photo comment, a report's photo) has it kept as a
                // file, whose id becomes the row's ImageId.
                if (!string.IsNullOrEmpty(Store.Text(row["ImageBase64"])) && Store.Text(row["ImageId"]) is null or "" or "0")
                    row["ImageId"] = r.Store.AddFile("image.jpg", Convert.FromBase64String(Store.Text(row["ImageBase64"])))["Id"];
                return r.Store.Upsert(Set(r), row);
            });

            on("DELETE", "api/{api}/Delete/{id}", false, r =>
            {
                if (Set(r) == null)
                    return Reply.NotFound;
                var rows = r.Store.Rows(Set(r));
                var row = rows.OfType<JObject>().FirstOrDefault(x => Store.Same(x["Id"], r.Route("id")));
                if (row == null)
                    return false;
                row["InactiveFlag"] = true;
                row["LastUpdatedTimestamp"] = Store.Now();
                r.Store.Save(Set(r), rows);
                return true;
            });

            on("GET", "api/{api}/Get/{id}", false, r =>
                (Set(r) == null ? null : r.Store.Find(Set(r), "Id", r.Route("id"))) ?? (object)Reply.NotFound);
        }

        static List<JObject> Where(Req r, string set, string field, string value) =>
            r.Store.Objects(set).Where(row => Store.Same(row[field], value)).ToList();

        static JObject Stored(Req r, string set) => r.Store.Upsert(set, r.BodyObject);

        static void MapRest(Action<string, string, bool, Func<Req, object>> on)
        {
            on("GET", "ReferenceList/dropdown", false, r =>
            {
                var list = r.Store.Objects("ReferenceList")
                    .FirstOrDefault(l => Store.Same(l["NameSpace"], r.Query("nameSpace")) && Store.Same(l["Name"], r.Query("name")));
                return list?["Items"] ?? new JArray();
            });

            on("GET", "api/AppUpdateApi/GetAppUpdate", false, r =>
                r.Store.Find("AppUpdate", "OsType", r.Query("osType")) ?? (object)Reply.NotFound);

            on("POST", "api/AppRegistrationApi/RegisterDevice", false, r =>
            {
                var device = r.Form != null ? new JObject(r.Form.Select(f => new JProperty(f.Key, f.Value.ToString()))) : r.BodyObject;
                device["UserId"] = r.User["Id"];
                var existing = r.Store.Find("Device", "DeviceId", r.Field("DeviceId"));
                device["Id"] = existing?["Id"];
                r.Store.Upsert("Device", device);
                return true;
            });

            on("POST", "api/AppRegistrationApi/UnRegisterDevice", false, r =>
            {
                var rows = r.Store.Rows("Device");
                foreach (var row in rows.OfType<JObject>().Where(d => Store.Same(d["DeviceId"], r.Field("DeviceId"))).ToList())
                    row.Remove();
                r.Store.Save("Device", rows);
                return true;
            });

            on("POST", "api/eventApi/PostRsvp", false, r =>
            {
                var rsvp = r.BodyObject;
                rsvp["UserId"] = r.User["Id"];
                var existing = r.Store.Objects("RsvpResponse")
                    .FirstOrDefault(x => Store.Same(x["EventId"], Store.Text(rsvp["EventId"])) && Store.Same(x["UserId"], r.UserId));
                if (existing != null)
                    rsvp["Id"] = existing["Id"];
                return r.Store.Upsert("RsvpResponse", rsvp);
            });

            // A user who has not answered yet is awaiting a response (AttendanceStatus 3).
            on("GET", "api/eventApi/GetAttendeeResponse", false, r =>
                r.Store.Objects("RsvpResponse").FirstOrDefault(x => Store.Same(x["EventId"], r.Query("eventId")) && Store.Same(x["UserId"], r.UserId))
                ?? new JObject { ["EventId"] = r.Query("eventId"), ["AttendanceStatus"] = 3, ["AttendanceStatusText"] = "AwaitingResponse" });

            on("GET", "api/ContactApi/GetEmployeeList", false, r =>
            {
                var term = r.Query("term") ?? "";
                return r.Store.Objects("ContactApi").Where(c => c.Properties().Any(p =>
                    p.Value.Type == JTokenType.String && ((string)p.Value).Contains(term, StringComparison.OrdinalIgnoreCase))).ToList();
            });

            // A comment's and a like's OwnerId is the post's id.
            on("GET", "api/LibraryApi/GetComment", false, r => Where(r, "LibraryComment", "OwnerId", r.Query("postId")));
            on("GET", "api/LibraryApi/getpostitems", false, r => Where(r, "LibraryPost", "LibraryId", r.Query("libraryId")));
            on("POST", "api/LibraryApi/PostComment", false, r => Stored(r, "LibraryComment"));
            on("POST", "api/LibraryApi/PostLike", false, r =>
            {
                // Likes the post for the user, or takes the user's like back; answers with the post's likes.
                var like = r.BodyObject;
                var rows = r.Store.Rows("LibraryLike");
                var mine = rows.OfType<JObject>().FirstOrDefault(x => Store.Same(x["OwnerId"], Store.Text(like["OwnerId"])) && Store.Same(x["UserId"], r.UserId));
                if (mine != null)
                    mine.Remove();
                else
                    rows.Add(new JObject { ["OwnerId"] = like["OwnerId"], ["UserId"] = r.User["Id"] });
                r.Store.Save("LibraryLike", rows);
                like["Count"] = rows.OfType<JObject>().Count(x => Store.Same(x["OwnerId"], Store.Text(like["OwnerId"])));
                return like;
            });

            on("GET", "api/SurveyApi/GetSurveyQuestionsList", false, r =>
            {
                var since = Store.ParseTime(r.Query("LastUpdatedTime"));
                var surveys = r.Store.Objects("SurveyApi").Where(s => since == null || !(Store.ParseTime(Store.Text(s["LastUpdatedTimestamp"])) < since)).ToList();
                // A publication the asking user has answered is Completed (4) for that user.
                var answered = r.Store.Objects("SurveyResponse").Where(x => Store.Same(x["CompletedById"], r.UserId)).Select(x => Store.Text(x["SurveyPublicationId"])).ToList();
                foreach (var survey in surveys.Where(s => answered.Any(id => Store.Same(s["Id"], id))))
                    survey["Status"] = 4;
                return surveys;
            });
            on("POST", "api/SurveyApi/CompleteSurvey", false, r => Stored(r, "SurveyResponse"));

            on("GET", "api/incidentapi/getincident", false, r =>
                r.Store.Find("IncidentApi", "RefNo", r.Query("refNo")) ?? (object)Reply.NotFound);
            on("GET", "api/IncidentTypeApi/GetAllSubCategory", false, r => r.Store.Rows("IncidentSubCategory"));
            on("GET", "api/townshipapi/GetAllTownship", false, r => r.Store.Rows("Township"));

            on("POST", "api/NotificationApi/NotificationOpened", false, r =>
            {
                var rows = r.Store.Rows("NotificationApi");
                var row = rows.OfType<JObject>().FirstOrDefault(n => Store.Same(n["Id"], r.Field("Id")));
                if (row == null)
                    return false;
                row["Opened"] = true;
                row["IsRead"] = true;
                row["LastUpdatedTimestamp"] = Store.Now();
                r.Store.Save("NotificationApi", rows);
                return true;
            });

            // ---- files ----
            Func<Req, object> download = r => FileReply(r.Store, r.Route("id"));
            on("GET", "StoredFile/Download/{id}", true, download);
            on("GET", "api/fileApi/get/{id}", true, download);

            Func<Req, object> profilePic = r => FileReply(r.Store, Store.Text(r.User["ImageId"]));
            on("GET", "File/DownloadProfilePic", false, profilePic);
            on("GET", "api/FileApi/DownloadProfilePic", false, profilePic);

            on("POST", "api/FileApi/UploadProfilePic", false, r =>
            {
                if (Upload(r) is not JObject file)
                    return Reply.Error(400, "Expected {\"FileName\", \"Base64\"}.");
                r.User["ImageId"] = file["Id"];
                r.Store.SaveUser(r.User);
                return file;
            });
            on("POST", "api/fileApi/upload", false, r => Upload(r) ?? (object)Reply.Error(400, "Expected {\"FileName\", \"Base64\"}."));

            // ---- fixed hosts reached through the proxy ----
            on("GET", "api/Wards", true, r =>
            {
                double Num(string name) => double.TryParse(r.Query(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : double.NaN;
                double Row(JObject w, string name) => w[name] is JValue { Type: JTokenType.Integer or JTokenType.Float } v ? (double)v : double.NaN;
                var (lat, lon) = (Num("latitude"), Num("longitude"));
                var ward = r.Store.Objects("Wards").FirstOrDefault(w =>
                    Row(w, "MinLatitude") <= lat && lat <= Row(w, "MaxLatitude") && Row(w, "MinLongitude") <= lon && lon <= Row(w, "MaxLongitude"));
                return new JObject { ["IsSuccess"] = ward != null, ["Message"] = ward != null ? ward["Name"] : "No ward contains this location." };
            });

            on("GET", "forecasts/v1/daily/{period}/{city}", true, r =>
            {
                var days = r.Store.Objects("WeatherDaily").Where(d => Store.Same(d["City"], r.Route("city"))).Take(Count(r.Route("period"))).ToList();
                // With no forecast for the place there is none to answer with, as for an unknown location.
                if (days.Count == 0)
                    return Reply.NotFound;
                var first = days.First();
                var headline = new JObject { ["EffectiveDate"] = first["Date"], ["Text"] = first["Day"]?["IconPhrase"] };
                return new JObject { ["Headline"] = headline, ["DailyForecasts"] = new JArray(days) };
            });
            on("GET", "forecasts/v1/hourly/{period}/{city}", true, r =>
                r.Store.Objects("WeatherHourly").Where(h => Store.Same(h["City"], r.Route("city"))).Take(Count(r.Route("period"))).ToList());

            on("GET", "Policy/{page}", true, r =>
            {
                var path = Path.Combine(r.Store.Folder, "pages", Path.GetFileName(r.Route("page")));
                return File.Exists(path) ? new Reply(200, FilePath: path, ContentType: "text/html; charset=utf-8") : Reply.NotFound;
            });
        }

        /// <summary>"5day" -> 5, "12hour" -> 12.</summary>
        static int Count(string period) => int.TryParse(new string(period.TakeWhile(char.IsDigit).ToArray()), out var n) ? n : 0;

        static JObject Upload(Req r)
        {
            var name = r.Field("FileName");
            try
            {
                return string.IsNullOrEmpty(name) || r.Field("Base64") is not string data ? null : r.Store.AddFile(name, Convert.FromBase64String(data));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        static object FileReply(Store store, string id)
        {
            var (name, path) = store.GetFile(id);
            if (path == null)
                return Reply.NotFound;
            if (!new FileExtensionContentTypeProvider().TryGetContentType(name ?? "", out var type))
                type = "application/octet-stream";
            return new Reply(200, FilePath: path, ContentType: type);
        }
    }
}
