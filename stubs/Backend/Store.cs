// Stands in for the app's server: the data folder. Every entity set is one JSON file of rows
// ({Set}.json, found case-insensitively; missing file = empty set), read per request and written on change.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class Store
    {
        public const string Users = "users", Organisations = "organisations", Tokens = "tokens";

        public string Folder { get; }

        /// <summary>OTP codes waiting to be verified, by mobile number (digits only); kept in memory.</summary>
        public readonly Dictionary<string, string> OtpCodes = new();

        public Store(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory(FilesFolder);
        }

        public string FilesFolder => Path.Combine(Folder, "files");

        public static JToken Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;
            using var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
            return JToken.Load(reader);
        }

        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);

        public static DateTimeOffset? ParseTime(string text) =>
            DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var t) ? t : null;

        public static string Text(JToken token) =>
            token == null || token.Type == JTokenType.Null ? null : token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);

        public static bool Same(JToken a, string b) => Text(a) is string s && b != null && string.Equals(s, b, StringComparison.OrdinalIgnoreCase);

        string PathFor(string set, string folder = null)
        {
            folder ??= Folder;
            var name = set + ".json";
            var existing = Directory.EnumerateFiles(folder, "*.json")
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
            return existing ?? Path.Combine(folder, name);
        }

        JToken Read(string path) => File.Exists(path) ? Parse(File.ReadAllText(path)) : null;

        void Write(string path, JToken value)
        {
            var temp = path + ".tmp";
            File.WriteAllText(temp, value.ToString(Formatting.Indented));
            File.Move(temp, path, true);
        }

        public JArray Rows(string set) => Read(PathFor(set)) as JArray ?? new JArray();

        public void Save(string set, JArray rows) => Write(PathFor(set), rows);

        public IEnumerable<JObject> Objects(string set) => Rows(set).OfType<JObject>();

        public JObject Find(string set, string field, string value) => Objects(set).FirstOrDefault(r => Same(r[field], value));

        /// <summary>Inserts or replaces the row with the same Id, giving it an Id when it has none and a fresh LastUpdatedTimestamp.</summary>
        public JObject Upsert(string set, JObject row)
        {
            var rows = Rows(set);
            var id = row["Id"];
            if (id == null || id.Type == JTokenType.Null || Text(id) is "" or "00000000-0000-0000-0000-000000000000")
                row["Id"] = Guid.NewGuid().ToString();
            else if (id.Type == JTokenType.Integer && (long)id == 0)
                row["Id"] = rows.Select(r => r["Id"]).Where(i => i?.Type == JTokenType.Integer).Select(i => (long)i).DefaultIfEmpty(0).Max() + 1;
            row["LastUpdatedTimestamp"] = Now();
            var old = rows.OfType<JObject>().FirstOrDefault(r => Same(r["Id"], Text(row["Id"])));
            if (old != null)
                old.Replace(row);
            else
                rows.Add(row);
            Save(set, rows);
            return row;
        }

        public long NextId(string set, string field) =>
            Objects(set).Select(r => r[field]).Where(i => i?.Type == JTokenType.Integer).Select(i => (long)i).DefaultIfEmpty(0).Max() + 1;

        // ---- users and tokens ----

        public JObject UserById(string id) => Find(Users, "Id", id);

        public JObject UserForToken(string token)
        {
            if (string.IsNullOrEmpty(token))
                return null;
            var tokens = Read(PathFor(Tokens)) as JObject;
            return tokens?[token] is JToken id ? UserById(Text(id)) : null;
        }

        public string IssueToken(JObject user)
        {
            var token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
            var tokens = Read(PathFor(Tokens)) as JObject ?? new JObject();
            tokens[token] = user["Id"];
            Write(PathFor(Tokens), tokens);
            return token;
        }

        public void SaveUser(JObject user)
        {
            var users = Rows(Users);
            var old = users.OfType<JObject>().FirstOrDefault(u => Same(u["Id"], Text(user["Id"])));
            if (old != null)
                old.Replace(user);
            else
                users.Add(user);
            Save(Users, users);
        }

        // ---- stored files: files/index.json lists {Id, FileName}; bytes live in files/{Id} ----

        public JObject AddFile(string fileName, byte[] bytes)
        {
            var index = Read(PathFor("index", FilesFolder)) as JArray ?? new JArray();
            var id = index.Select(r => r["Id"]).Where(i => i?.Type == JTokenType.Integer).Select(i => (long)i).DefaultIfEmpty(0).Max() + 1;
            File.WriteAllBytes(Path.Combine(FilesFolder, id.ToString(CultureInfo.InvariantCulture)), bytes);
            var entry = new JObject { ["Id"] = id, ["FileName"] = fileName };
            index.Add(entry);
            Write(PathFor("index", FilesFolder), index);
            return entry;
        }

        public (string FileName, string Path) GetFile(string id)
        {
            var index = Read(PathFor("index", FilesFolder)) as JArray ?? new JArray();
            var entry = index.OfType<JObject>().FirstOrDefault(r => Same(r["Id"], id));
            var path = entry == null ? null : Path.Combine(FilesFolder, Text(entry["Id"]));
            return path != null && File.Exists(path) ? (Text(entry["FileName"]), path) : (null, null);
        }
    }
}
