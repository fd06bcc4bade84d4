// Stands in for the app's server: organisations ("backend details"), password and OTP log-in,
// registration and the user's own profile, all kept in users.json / organisations.json / tokens.json.
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static partial class BackendServer
    {
        static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        static string DomainOf(string s) => s != null && s.Contains('@') ? s.Substring(s.IndexOf('@') + 1) : null;

        static JObject UserByLogin(Store store, string login) =>
            store.Objects(Store.Users).FirstOrDefault(u => Store.Same(u["UserName"], login) || Store.Same(u["Email"], login));

        static JObject UserByMobile(Store store, string mobile) =>
            Digits(mobile) is { Length: > 0 } digits
                ? store.Objects(Store.Users).FirstOrDefault(u => Digits(Store.Text(u["MobileNumber"])) == digits || Digits(Store.Text(u["CellPhone"])) == digits)
                : null;

        static void MapAuth(Action<string, string, bool, Func<Req, object>> on)
        {
            on("GET", "api/backend/details", true, r =>
            {
                var name = r.Query("username");
                var domain = DomainOf(name);
                if (domain == null)
                {
                    var user = UserByLogin(r.Store, name) ?? UserByMobile(r.Store, name);
                    domain = Store.Text(user?["Domain"]) ?? DomainOf(Store.Text(user?["Email"]));
                }
                var org = domain == null ? null : r.Store.Find(Store.Organisations, "Domain", domain);
                if (org == null)
                    return Reply.Error(404, "Backend URL not found");
                var answer = new JObject();
                foreach (var field in new[] { "BackendUrl", "ApplicationId", "LogoUrl", "Color1", "Color2", "Color3" })
                    answer[field] = org[field];
                return answer;
            });

            on("POST", "token", true, r =>
            {
                var user = r.Field("grant_type") == "password" ? UserByLogin(r.Store, r.Field("username")) : null;
                if (user == null || Store.Text(user["Password"]) != r.Field("password"))
                    return new Reply(400, new JObject { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." });
                return new JObject { ["access_token"] = r.Store.IssueToken(user), ["token_type"] = "bearer", ["expires_in"] = 86400 };
            });

            on("GET", "api/otpAuth/SignUser", true, r =>
            {
                var mobile = r.Query("mobileNumber");
                if (UserByMobile(r.Store, mobile) == null)
                    return false;
                var code = RandomNumberGenerator.GetInt32(0, 10000).ToString("D4");
                r.Store.OtpCodes[Digits(mobile)] = code;
                Console.WriteLine($"[sms to {mobile}] Your verification code is {code}");
                return true;
            });

            on("POST", "api/otpAuth/VerifyCode", true, r =>
            {
                var mobile = r.Query("mobileNumber");
                var user = UserByMobile(r.Store, mobile);
                if (user == null || !r.Store.OtpCodes.TryGetValue(Digits(mobile), out var code) || code != r.Query("code"))
                    return Reply.Error(400, "The verification code is incorrect.");
                r.Store.OtpCodes.Remove(Digits(mobile));
                return r.Store.IssueToken(user);
            });

            on("POST", "api/AttendeeAccount/RegisterEmployee", true, r => Register(r, 1));
            on("POST", "api/AttendeeAccount/Register", true, r => Register(r, null));

            Func<Req, object> details = r =>
            {
                var id = r.Route("id");
                var user = id == "0" ? r.User : r.Store.UserById(id);
                return user == null ? Reply.NotFound : Public(user);
            };
            on("GET", "api/Employee/EmployeeDetails/{id}", false, details);
            on("GET", "api/Employee/Details/{id}", false, details);

            on("POST", "api/AttendeeAccount/UpdateProfile", false, r =>
            {
                foreach (var field in new[] { "Firstname", "Lastname", "Email", "MobileNumber", "CellPhone", "CompanyName", "Position", "ImageId" })
                    if (r.BodyObject.TryGetValue(field, out var value))
                        r.User[field] = value;
                r.User["LastUpdatedTimestamp"] = Store.Now();
                r.Store.SaveUser(r.User);
                return "Profile updated";
            });

            on("POST", "api/AreaOfInterestApi/SaveAreaOfInterest", false, r =>
            {
                var user = r.Store.UserById(Store.Text(r.BodyObject["EmployeeId"]));
                if (user == null)
                    return Reply.Error(404, "Employee not found");
                user["AreaOfInterestFlags"] = r.BodyObject["Flags"];
                r.Store.SaveUser(user);
                return "Areas of interest saved";
            });
        }

        static object Register(Req r, int? targetingFlag)
        {
            var b = r.BodyObject;
            string F(string name) => Store.Text(b.GetValue(name, StringComparison.OrdinalIgnoreCase));
            var email = F("Email");
            var userName = string.IsNullOrWhiteSpace(F("UserName")) ? email : F("UserName");
            if (string.IsNullOrWhiteSpace(userName))
                return Reply.Error(400, "A user name or email is required.");
            if (string.IsNullOrEmpty(F("Password")) || F("Password") != F("ConfirmPassword"))
                return Reply.Error(400, "The password and confirmation password do not match.");
            if (UserByLogin(r.Store, userName) != null || (email != null && UserByLogin(r.Store, email) != null))
                return Reply.Error(400, $"Name {userName} is already taken.");
            var orgs = r.Store.Objects(Store.Organisations).ToList();
            var org = orgs.FirstOrDefault(o => Store.Same(o["Domain"], DomainOf(email))) ?? orgs.FirstOrDefault();
            var user = new JObject
            {
                ["Id"] = r.Store.NextId(Store.Users, "Id"),
                ["UserId"] = r.Store.NextId(Store.Users, "UserId"),
                ["UserName"] = userName,
                ["Password"] = F("Password"),
                ["Firstname"] = F("FirstName"),
                ["Lastname"] = F("LastName"),
                ["Email"] = email,
                ["MobileNumber"] = F("CellPhone"),
                ["CellPhone"] = F("CellPhone"),
                ["CompanyName"] = F("CompanyName"),
                ["Position"] = null,
                ["ImageId"] = 0,
                ["Validated"] = false,
                ["ActiveRoleId"] = 0,
                ["Roles"] = new JArray(),
                ["TargetingFlag"] = targetingFlag,
                ["Domain"] = org?["Domain"],
                ["LastUpdatedTimestamp"] = Store.Now(),
                ["InactiveFlag"] = false,
            };
            r.Store.SaveUser(user);
            return userName;
        }
    }
}
