namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// Asks the user for the platform permissions named (such as "android.permission.CAMERA") that the app does not hold yet.
    /// </summary>
    public interface IPermissionHelper
    {
        void RequestSpecificPermission(string[] permissions);
    }
}
