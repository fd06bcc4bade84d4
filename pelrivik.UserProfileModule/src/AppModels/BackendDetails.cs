namespace pelrivik.UserProfileModule.AppModels
{
    /// <summary>
    /// Where a user's organisation has its backend, and the organisation's logo and colours.
    /// </summary>
    public class BackendDetails
    {
        public string BackendUrl { get; set; }

        public int ApplicationId { get; set; }

        public string LogoUrl { get; set; }

        public string Color1 { get; set; }

        public string Color2 { get; set; }

        public string Color3 { get; set; }
    }
}
