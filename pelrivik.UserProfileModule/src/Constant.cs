namespace pelrivik.UserProfileModule
{
    /// <summary>
    /// The editions' logos.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// Each edition's logo, looked up by these file names.
        /// </summary>
        public const string FENDELIOImagePath = "fendelioLogo.png";

        public const string MirirexImagePath = "mirirexredlogo.png";
    }
}
