// Stand-in for Android.Runtime.ResourceIdManager: remaps the resource ids of the Android libraries
// an app references; no library here brings resources, so there is nothing to remap.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
