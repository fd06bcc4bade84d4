namespace pelrivik.UserProfileModule.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using XamUtils.ApiClient;
    using XamUtils.Models;

    using AppModels;

    /// <summary>
    /// Contract for sign-in, backend lookup, employee profile and area-of-interest sync.
    /// </summary>
    public interface IAuthenticationService
    {
        Task<ApiResponse<Token>> GetTokenAsync(string username, string password);

        /// <summary>
        /// Pass false to look up the backend without storing its URL.
        /// </summary>
        Task<ApiResponse<BackendDetails>> GetBackendDetailsAsync(string username, bool isNeedSaveBackendUrl = true);

        /// <summary>
        /// The id defaults to zero when no id is given.
        /// </summary>
        Task<ApiResponse<Employee>> GetEmployee(long id = 0);

        Task<ApiResponse<Employee>> GetEmployeeDetails(long id = 0);

        Task<Employee> GetCurrentUserAsync();

        Task<Employee> GetCurrentUserDetailsAsync();

        /// <summary>
        /// Pair with VerifyTokenAsync, which takes the received code and the same mobile number.
        /// </summary>
        Task<ApiResponse<bool>> OtpSignAsync(string mobileNumber);

        Task<ApiResponse<string>> VerifyTokenAsync(string code, string mobileNumber);

        Task<ApiResponse<string>> RegisterUser(RegisterModel employee);

        Task<ApiResponse<string>> UpdateUser(Employee employee);

        Task<List<AreaOfInterestModel>> GetAreaOfInterestList();

        /// <summary>
        /// Unlike SaveAreaOfInterestRemote, returns no server response.
        /// </summary>
        Task SaveAreaOfInterest(List<AreaOfInterestModel> areaOfInterestModels);

        /// <summary>
        /// The bool result reports the sync outcome.
        /// </summary>
        Task<bool> SynchronizeAreaOfInterestAsync();

        Task<ApiResponse<string>> SaveAreaOfInterestRemote(List<AreaOfInterestModel> areaOfInterestModels);

        Task<List<ReferenceList>> PullAreaOfInterestReferenceList();
    }
}
