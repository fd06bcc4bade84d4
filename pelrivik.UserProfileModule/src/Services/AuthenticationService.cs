/*
 * Handles sign-in and the user profile against a remote backend. GetBackendDetailsAsync looks up
 * the backend for a username and stores BackendUrl and branding values, which every later request
 * builds on. GetTokenAsync calls it itself, then obtains a token by password grant. The OTP pair
 * obtains a token from an SMS code instead, and each successful token call stores AccessToken for
 * later requests. Employee lookups record the external-user flag and the user info in app
 * settings. Area-of-interest items are pulled into a local store file, and a combined value is
 * posted back.
 */
using System;
using System.Net.Http;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.ApiClient;
using System.Threading.Tasks;
using pelrivik.XamUtils;
using pelrivik.XamUtils.Models;
using pelrivik.UserProfileModule.AppModels;
using pelrivik.UserProfileModule.Helpers;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Reposiory;
using System.Linq;
using System.Collections.Generic;
using Acr.UserDialogs;

namespace pelrivik.UserProfileModule.Services
{
    /// <summary>
    /// Username, BackendUrl, AccessToken and the branding properties it writes act as shared state
    /// that later calls read.
    /// </summary>
    public class AuthenticationService : BackendProvider, IAuthenticationService

    {
        public static string clientId = "YOUR_CLIENT_ID";
        public static string authority = "https://login.microsoftonline.com/YOUR_TENANT_ID";
        public static string returnUri = "https://return.example/";
        public static string graphApiVersion = "2013-11-08";
        private const string graphResourceUri = "https://graph.windows.net";
        /// <summary>
        /// Decides the username format in GetTokenAsync and the registration endpoint in
        /// RegisterUser.
        /// </summary>
        private const string AppName = "fendelio";
        /// <summary>
        /// Recreated on every SyncAreaOfInterest call, and created on demand by
        /// GetAreaOfInterestList if no sync has run yet.
        /// </summary>
        private ServiceApi<AreaOfInterestModel, Guid> _areaOfInterestModelTable;

        /// <summary>
        ///  Constructor
        /// </summary>
        public AuthenticationService()
        {
        }

        /// <summary>
        /// The lookup result is stored only when it succeeds and isNeedSaveBackendUrl is true, so a
        /// caller can pass false to inspect details without switching backends.
        /// </summary>
        public async Task<ApiResponse<BackendDetails>> GetBackendDetailsAsync(string username, bool isNeedSaveBackendUrl = true)
        {
            Username = username;
            var apiRequest = new ApiParameters("http://auth.example", "api/backend/details");
            apiRequest.AddParameter("username", username);

            var client = new ApiClient();

            var result = await client.GetResponse<BackendDetails>(apiRequest, AccessToken);
            if (!result.HasError & isNeedSaveBackendUrl)
            {
                BackendUrl = result.Result.BackendUrl.TrimEnd(new[] { '/' }).TrimEnd(new[] { '\\' });
                ApplicationId = result.Result.ApplicationId;
                LogoUrl = result.Result.LogoUrl;
                Color1 = result.Result.Color1;
                Color2 = result.Result.Color2;
                Color3 = result.Result.Color3;
                Domain = username.Substring(username.IndexOf('@'));
            }

            return result;
        }

        /// <summary>
        /// Same flow as GetCurrentUserAsync but reads api/Employee/Details; on failure it shows a
        /// two-second error toast and returns null.
        /// </summary>
        public async Task<Employee> GetCurrentUserDetailsAsync()
        {
            var result = await GetEmployeeDetails();
            if (!result.HasError)
            {
                var newEmpl = result.Result;
                // TargetingFlag null or any value other than 1 marks the user external; only 1
                // marks an internal employee, so a flag of 2 gives IsExternalUser = true.
                if (result.Result.TargetingFlag == null)
                {
                    SheshaAppSettings.IsExternalUser = true;
                }
                else if (result.Result.TargetingFlag == 1)
                {
                    //IsActive means emloyee
                    SheshaAppSettings.IsExternalUser = false;
                }
                else
                {
                    SheshaAppSettings.IsExternalUser = true;
                }

                // Stored after the flag is set, so settings hold both the user and their type once
                // this returns.
                SheshaAppSettings.SetUserInfo(newEmpl);
                return newEmpl;
            }
            else
            {
                UserDialogs.Instance.ShowError("Can't download user details", 2000);
            }
            return null;
        }

        /// <summary>
        /// Reads api/Employee/EmployeeDetails; the flag handling and the null return on failure
        /// match GetCurrentUserDetailsAsync.
        /// </summary>
        public async Task<Employee> GetCurrentUserAsync()
        {
            var result = await GetEmployee();
            if (!result.HasError)
            {
                var newEmpl = result.Result;
                if (result.Result.TargetingFlag == null)
                {
                    SheshaAppSettings.IsExternalUser = true;
                }
                else if (result.Result.TargetingFlag == 1)
                {
                    //IsActive means emloyee
                    SheshaAppSettings.IsExternalUser = false;
                }
                else
                {
                    SheshaAppSettings.IsExternalUser = true;
                }

                SheshaAppSettings.SetUserInfo(newEmpl);
                return newEmpl;
            }
            else
            {
                UserDialogs.Instance.ShowError("Can't download user details", 2000);
            }
            return null;
        }

        public async Task<ApiResponse<Employee>> GetEmployee(long id = 0)
        {
            var client = new ApiClient();
            // The id is appended to the path, so the default gives ".../EmployeeDetails/0".
            var apiRequest = new ApiParameters(BackendUrl, "api/Employee/EmployeeDetails/" + id);
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await client.GetResponse<Employee>(apiRequest, AccessToken);
            return result;

        }

        public async Task<ApiResponse<Employee>> GetEmployeeDetails(long id = 0)
        {
            var client = new ApiClient();
            var apiRequest = new ApiParameters(BackendUrl, "api/Employee/Details/" + id);
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await client.GetResponse<Employee>(apiRequest, AccessToken);
            return result;

        }

        /// <summary>
        /// Needs no earlier setup: it resolves the backend first, because the token request is sent
        /// to the BackendUrl that lookup stores.
        /// </summary>
        public async Task<ApiResponse<Token>> GetTokenAsync(string username, string password)
        {
            Username = username;
            var client = new ApiClient();

            var backendDetails = await GetBackendDetailsAsync(username);
            if (backendDetails.HasError)
            {
                // A failed lookup is reported as a 404 "Backend URL not found", whatever the real
                // error was.
                return new ApiResponse<Token>(null, new ApiError(404, "Backend URL not found"));
            }
            
            // Sends the fields as an OAuth2 resource-owner password grant to the backend's token
            // endpoint.
            var apiRequest = new ApiRequestPlain(BackendUrl, "token");
            apiRequest.AddPlain("grant_type", "password");
            apiRequest.AddPlain("password", password);

            if (AppName.Equals("rt15") ||
                AppName.Equals("fendelio"))
            {
                apiRequest.AddPlain("username", username);
            }
            else if (SheshaAppSettings.IsExternalUser)
            {
                apiRequest.AddPlain("username", username);
            }
            else
            {
                apiRequest.AddPlain("username", username.Substring(0, username.IndexOf("@")));

            }

            var result = await client.PostPlainResponse<Token>(apiRequest, AccessToken);


            if (!result.HasError)
            {
                // The new token replaces AccessToken and the refresh time is recorded, and later
                // calls send this token.
                AccessToken = result?.Result?.AccessToken;
                SheshaAppSettings.LastTokenRefresh = DateTime.Now;

                var pushService = Xamarin.Forms.DependencyService.Get<IPushNotifications>();
                // Push registration runs only after a token has been obtained.
                pushService.Register();
            }
            return result;
        }

        /// <summary>
        /// /sending token
        /// </summary>
        public async Task<ApiResponse<bool>> OtpSignAsync(string mobileNumber)
        {
            var client = new ApiClient();

            var apiRequest = new ApiParameters(BackendUrl, "api/otpAuth/SignUser");
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            apiRequest.AddParameter("mobileNumber", mobileNumber);
            // Passes an empty access token instead of the stored one.
            var result = await client.GetResponse<bool>(apiRequest, "");

            return result;
        }

        public async Task<ApiResponse<string>> VerifyTokenAsync(string code, string mobileNumber)
        {
            var client = new ApiClient();

            var apiRequest = new ApiParameters(BackendUrl, "api/otpAuth/VerifyCode");
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            apiRequest.AddParameter("mobileNumber", mobileNumber);
            apiRequest.AddParameter("code", code);
            var result = await client.GetResponse<string>(apiRequest, "", HttpMethod.Post);

            if (!result.HasError)
            {

                // The string the backend returns is kept as the access token, the same role the
                // password-grant token plays.
                AccessToken = result?.Result;
            }

            return result;
        }

        public async Task<ApiResponse<string>> RegisterUser(RegisterModel registerModel)
        {
            //Register url is constant
            BackendUrl = "http://backend.example/".Trim(new[] { '/' });


            var client = new ApiClient();

            ApiRequestBody<RegisterModel> apiRequestBody ;
            // Employee-style apps post to RegisterEmployee; the others post to Register.
            if (AppName.Equals("rt15") ||
                AppName.Equals("fendelio"))
            {
                apiRequestBody = new ApiRequestBody<RegisterModel>(BackendUrl, "api/AttendeeAccount/RegisterEmployee", registerModel);

            }
            else
            {
                apiRequestBody = new ApiRequestBody<RegisterModel>(BackendUrl, "api/AttendeeAccount/Register", registerModel);

            }
            apiRequestBody.AddHeader("Accept-Encoding", "gzip, deflate");

            var result = await client.PostResponse<RegisterModel, string>(apiRequestBody, AccessToken, HttpMethod.Post);


            return result;
        }

        public async Task<bool> SynchronizeAreaOfInterestAsync()
        {
            // Hands the pull to the inherited Execute helper under the "syncAreaOfInterest" key
            // and returns its result.
            var res = await Execute("syncAreaOfInterest", SyncAreaOfInterest, false);
            return res;
        }

        private async Task<bool> SyncAreaOfInterest()
        {
            _areaOfInterestModelTable = new ServiceApi<AreaOfInterestModel, Guid>(BackendUrl, "AreaOfInterestApi", "localstore.db3");
            // Pulls the remote AreaOfInterestApi rows into the local table with an unfiltered
            // query under the same key.
            return await _areaOfInterestModelTable.Pull("syncAreaOfInterest",
                _areaOfInterestModelTable.CreateQuery());
        }

        public async Task<List<AreaOfInterestModel>> GetAreaOfInterestList()
        {
            // Reuses the table from a previous sync when there is one, so no new service is built.
            _areaOfInterestModelTable = _areaOfInterestModelTable ?? new ServiceApi<AreaOfInterestModel, Guid>(BackendUrl, "AreaOfInterestApi", "localstore.db3");
            return
                await
                    _areaOfInterestModelTable.Table
                        .Where(e => e.IsSelected == true || e.IsSelected == false)
                        .ToListAsync();
        }
        public async Task SaveAreaOfInterest(List<AreaOfInterestModel> areaOfInterestModels)
        {
        }

        public async Task<ApiResponse<string>> SaveAreaOfInterestRemote(List<AreaOfInterestModel> areaOfInterestList)
        {
            int sumOfReferenceIds = areaOfInterestList.Select(r => r.ReferenceId).Sum();
            // Flags is the sum of the selected ReferenceIds, e.g. ids 1, 4 and 8 give 13; the int
            // Sum throws OverflowException if the total leaves the int range.
            var areaOfInterestObject = new AreaOfInterestDto() { Flags = areaOfInterestList.Select(r => r.ReferenceId).Sum(), EmployeeId = SheshaAppSettings.UserId };

            // The request runs inside the inherited ExecuteRemote wrapper, and its ApiResponse is
            // returned as is.
            return await ExecuteRemote(async () =>
            {
                var client = new ApiClient();
                var apiRequestBody = new ApiRequestBody<AreaOfInterestDto>(BackendUrl,
                    "api/AreaOfInterestApi/SaveAreaOfInterest", areaOfInterestObject);
                apiRequestBody.AddHeader("Accept-Encoding", "gzip, deflate");

                var result = await client.PostResponse<AreaOfInterestDto, string>(apiRequestBody, AccessToken,
                    HttpMethod.Post);

                return result;

            });

        }

        /// <summary>
        /// Request body for SaveAreaOfInterest, holding the combined ReferenceId value and the
        /// employee id taken from settings.
        /// </summary>
        public class AreaOfInterestDto
        {
            public long Flags { get; set; }
            public long EmployeeId { get; set; }
        }

        public async Task<List<ReferenceList>> PullAreaOfInterestReferenceList()
        {
            return await ExecuteRemote(async () =>
            {
                var apiRequest = new ApiParameters(
                    BackendUrl,
                    "ReferenceList/dropdown?nameSpace=smartservice&name=AreaOfInterest");
                apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");

                // Uses the inherited _client rather than a new ApiClient, unlike the other
                // requests here.
                var result = await _client.GetResponse<List<ReferenceList>>(apiRequest, AccessToken);
                // A failed request gives an empty list, so callers cannot tell an error from an
                // empty reference list.
                if (result.HasError) return new List<ReferenceList>() { };

                return result.Result;
            });
        }

        /// <summary>
        /// Posts the whole Employee as the body to UpdateProfile and returns the backend's string
        /// reply with its error state.
        /// </summary>
        public async Task<ApiResponse<string>> UpdateUser(Employee registerModel)
        {
            var client = new ApiClient();
            var apiRequestBody = new ApiRequestBody<Employee>(BackendUrl,
                "api/AttendeeAccount/UpdateProfile", 
                registerModel);
            apiRequestBody.AddHeader("Accept-Encoding","gzip, deflate");

            var result = await client.PostResponse<Employee, string>(apiRequestBody, AccessToken,HttpMethod.Post);
            return result;
        }
    }
}
