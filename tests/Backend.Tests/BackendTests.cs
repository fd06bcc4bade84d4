// Tests for the stand-in for the app's server: each test starts it in-process on a free loopback port
// with a fresh data folder holding one organisation and one user, and calls it over HTTP.
using System.Net;
using System.Text;
using Backend;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    public sealed class Server : IAsyncDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "backend-test-" + Guid.NewGuid().ToString("N"));
        public WebApplication App;
        public int Port;
        public HttpClient Client;

        public static async Task<Server> Start(Action<string> writeData = null)
        {
            var s = new Server();
            Directory.CreateDirectory(s.Folder);
            File.WriteAllText(Path.Combine(s.Folder, "organisations.json"),
                @"[{""Domain"":""example.org"",""BackendUrl"":""http://backend.example"",""ApplicationId"":1,""LogoUrl"":""http://images.example/logo.png"",""Color1"":""#3F51B5"",""Color2"":""#FFFFFF"",""Color3"":""#000000""}]");
            File.WriteAllText(Path.Combine(s.Folder, "users.json"),
                @"[{""Id"":7,""UserId"":70,""UserName"":""ann"",""Password"":""secret"",""Firstname"":""Ann"",""Lastname"":""Lee"",""Email"":""ann@example.org"",
                    ""MobileNumber"":""0821234567"",""CellPhone"":""0821234567"",""ImageId"":0,""Roles"":[{""RoleId"":1,""RoleName"":""Staff""}],""TargetingFlag"":1,""Domain"":""example.org""}]");
            writeData?.Invoke(s.Folder);
            s.App = BackendServer.Build(0, s.Folder);
            await s.App.StartAsync();
            s.Port = new Uri(s.App.Urls.First()).Port;
            s.Client = new HttpClient { BaseAddress = new Uri($"http://localhost:{s.Port}/") };
            return s;
        }

        public async Task<string> Login(string user = "ann", string password = "secret")
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = user, ["password"] = password });
            var body = await Read(await Client.PostAsync("token", form), HttpStatusCode.OK);
            var token = (string)body["access_token"];
            Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            return token;
        }

        public async Task<JToken> Get(string path, HttpStatusCode expect = HttpStatusCode.OK) => await Read(await Client.GetAsync(path), expect);

        public async Task<JToken> Post(string path, object json, HttpStatusCode expect = HttpStatusCode.OK) =>
            await Read(await Client.PostAsync(path, new StringContent(JToken.FromObject(json).ToString(), Encoding.UTF8, "application/json")), expect);

        public static async Task<JToken> Read(HttpResponseMessage response, HttpStatusCode expect)
        {
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(expect == response.StatusCode, $"{response.RequestMessage.RequestUri}: expected {expect}, got {response.StatusCode} {text}");
            return text.Length == 0 ? null : JToken.Parse(text);
        }

        public async ValueTask DisposeAsync()
        {
            Client.Dispose();
            await App.StopAsync();
            await App.DisposeAsync();
            Directory.Delete(Folder, true);
        }
    }

    public class BackendTests
    {
        [Fact]
        public async Task Token_is_issued_only_for_the_right_password_and_protected_calls_need_it()
        {
            await using var s = await Server.Start();
            var wrong = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = "ann", ["password"] = "nope" });
            var refused = await Server.Read(await s.Client.PostAsync("token", wrong), HttpStatusCode.BadRequest);
            Assert.Equal("invalid_grant", (string)refused["error"]);

            await s.Get("api/Employee/Details/0", HttpStatusCode.Unauthorized);
            await s.Get("api/Employee/Details/0?access_token=made-up", HttpStatusCode.Unauthorized);

            var token = await s.Login("ANN@example.org", "secret");
            var me = await s.Get("api/Employee/EmployeeDetails/0");
            Assert.Equal("ann", (string)me["UserName"]);
            Assert.Null(me["Password"]);
            s.Client.DefaultRequestHeaders.Authorization = null;
            Assert.Equal(7L, (long)(await s.Get($"api/employee/details/7?access_token={token}"))["Id"]);
        }

        [Fact]
        public async Task Backend_details_are_reached_through_the_proxy_for_any_host()
        {
            await using var s = await Server.Start();
            using var handler = new HttpClientHandler { Proxy = new WebProxy($"http://localhost:{s.Port}"), UseProxy = true };
            using var proxied = new HttpClient(handler);

            var details = await Server.Read(await proxied.GetAsync("http://auth.example/api/backend/details?username=someone@example.org"), HttpStatusCode.OK);
            Assert.Equal("http://backend.example", (string)details["BackendUrl"]);
            Assert.Equal(1, (int)details["ApplicationId"]);
            var byMobile = await Server.Read(await proxied.GetAsync("http://auth.example/api/backend/details?username=0821234567"), HttpStatusCode.OK);
            Assert.Equal("#3F51B5", (string)byMobile["Color1"]);
            await Server.Read(await proxied.GetAsync("http://auth.example/api/backend/details?username=x@unknown.example"), HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task Saved_rows_come_back_in_pulls_since_a_time_and_deletes_come_back_inactive()
        {
            await using var s = await Server.Start();
            await s.Login();
            var before = DateTime.UtcNow.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ssZ");
            var saved = await s.Post("api/EventApi/AddOrUpdate", new { Title = "Picnic", Capacity = 40 });
            var id = (string)saved["Id"];
            Assert.True(Guid.TryParse(id, out _));
            await s.Post("api/EventApi/AddOrUpdate", new { Title = "Meeting", Capacity = 5 });

            string Pull(string filter, string since) =>
                $"api/eventapi/GetAll/?$format=json&$filter={Uri.EscapeDataString(filter)}&lastUpdatedTime={since}";
            var pulled = (JArray)await s.Get(Pull("Capacity gt 10", before));
            Assert.Equal(id, (string)Assert.Single(pulled)["Id"]);
            Assert.Equal("Picnic", (string)pulled[0]["Title"]);

            var later = DateTime.UtcNow.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ssZ");
            Assert.Empty((JArray)await s.Get(Pull("Capacity gt 10", later)));

            Assert.True((bool)await Server.Read(await s.Client.DeleteAsync($"api/EventApi/Delete/{id}"), HttpStatusCode.OK));
            Assert.False((bool)await Server.Read(await s.Client.DeleteAsync($"api/EventApi/Delete/{Guid.NewGuid()}"), HttpStatusCode.OK));
            var deleted = Assert.Single((JArray)await s.Get(Pull($"Id eq {id.ToUpperInvariant()}", before)));
            Assert.True((bool)deleted["InactiveFlag"]);
        }

        [Theory]
        [InlineData("Id eq 0F8FAD5B-D9CB-469F-A165-70867728950E", "a")]
        [InlineData("(Count ge 2 and Count lt 10) or Owner/Name eq 'it''s'", "b,c")]
        [InlineData("not (Kind in (1,3)) and Hidden eq false", "b")]
        [InlineData("contains(tolower(Title),'park') or startswith(Title,'Zoo')", "a,c")]
        [InlineData("When gt 2026-12-13T10:00:00.000Z", "b")]
        [InlineData("Missing eq null and Price le 2.5", "a,b")]
        [InlineData("false", "")]
        public async Task Filter_selects_only_matching_rows(string filter, string expected)
        {
            await using var s = await Server.Start(folder => File.WriteAllText(Path.Combine(folder, "StationApi.json"), @"[
                {""Key"":""a"",""Id"":""0f8fad5b-d9cb-469f-a165-70867728950e"",""Count"":1,""Kind"":1,""Hidden"":false,""Title"":""City PARK"",""When"":""2026-12-13T09:00:00Z"",""Price"":2.5},
                {""Key"":""b"",""Id"":""11111111-d9cb-469f-a165-70867728950e"",""Count"":5,""Kind"":2,""Hidden"":false,""Title"":""Pool"",""When"":""2026-12-13T12:00:00+01:00"",""Price"":1},
                {""Key"":""c"",""Id"":""22222222-d9cb-469f-a165-70867728950e"",""Count"":20,""Kind"":3,""Hidden"":true,""Title"":""Zoo"",""Owner"":{""Name"":""it's""},""Price"":3,""Missing"":1}]"));
            await s.Login();
            var rows = (JArray)await s.Get($"api/StationApi/GetAll/?$format=json&$filter={Uri.EscapeDataString(filter)}&$orderby=Key&lastUpdatedTime=");
            Assert.Equal(expected, string.Join(",", rows.Select(r => (string)r["Key"])));
        }

        [Fact]
        public async Task Otp_code_is_accepted_once_and_a_wrong_one_is_refused()
        {
            await using var s = await Server.Start();
            var console = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(console);
            try
            {
                Assert.False((bool)await s.Get("api/otpAuth/SignUser?mobileNumber=0999999999"));
                Assert.True((bool)await s.Get("api/otpAuth/SignUser?mobileNumber=0821234567"));
            }
            finally
            {
                Console.SetOut(previous);
            }
            var code = System.Text.RegularExpressions.Regex.Match(console.ToString(), @"\[sms to 0821234567\] .*?(\d{4})").Groups[1].Value;
            var wrong = code == "0000" ? "1111" : "0000";
            string Verify(string c) => $"api/otpAuth/VerifyCode?mobileNumber=0821234567&code={c}";

            await Server.Read(await s.Client.PostAsync(Verify(wrong), null), HttpStatusCode.BadRequest);
            var token = (string)await Server.Read(await s.Client.PostAsync(Verify(code), null), HttpStatusCode.OK);
            await Server.Read(await s.Client.PostAsync(Verify(code), null), HttpStatusCode.BadRequest);
            Assert.Equal("ann", (string)(await s.Get($"api/Employee/Details/0?access_token={token}"))["UserName"]);
        }

        [Fact]
        public async Task Registered_user_can_log_in_and_taken_names_are_refused()
        {
            await using var s = await Server.Start();
            var register = new { FirstName = "Bo", LastName = "Ng", Email = "bo@example.org", CellPhone = "0830000000", Password = "pw1", ConfirmPassword = "pw1" };
            Assert.Equal("bo@example.org", (string)await s.Post("api/AttendeeAccount/RegisterEmployee", register));
            await s.Post("api/AttendeeAccount/Register", register, HttpStatusCode.BadRequest);
            await s.Post("api/AttendeeAccount/Register", new { Email = "cy@example.org", Password = "a", ConfirmPassword = "b" }, HttpStatusCode.BadRequest);

            await s.Login("bo@example.org", "pw1");
            var me = await s.Get("api/Employee/Details/0");
            Assert.Equal("Bo", (string)me["Firstname"]);
            Assert.Equal(1, (int)me["TargetingFlag"]);
            Assert.NotEqual(7L, (long)me["Id"]);
        }

        [Fact]
        public async Task Uploaded_profile_picture_is_served_back_to_its_owner()
        {
            await using var s = await Server.Start();
            var token = await s.Login();
            var bytes = new byte[] { 0xFF, 0xD8, 1, 2, 3 };
            var stored = await s.Post("api/FileApi/UploadProfilePic", new { FileName = "me.jpg", Base64 = Convert.ToBase64String(bytes) });
            s.Client.DefaultRequestHeaders.Authorization = null;

            var response = await s.Client.GetAsync($"File/DownloadProfilePic?access_token={token}&date=1");
            Assert.Equal("image/jpeg", response.Content.Headers.ContentType.MediaType);
            Assert.Equal(bytes, await response.Content.ReadAsByteArrayAsync());
            Assert.Equal(bytes, await s.Client.GetByteArrayAsync($"StoredFile/Download/{stored["Id"]}"));
        }
    }
}
