namespace pelrivik.UserProfileModule.AppModels
{
    using Newtonsoft.Json;

    /// <summary>
    /// The backend's answer to a password log-in.
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
