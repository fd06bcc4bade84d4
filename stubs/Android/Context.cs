// Stand-in for Android.Content.Context: what an activity or service is to the Android API.
namespace Android.Content
{
    public class Context
    {
    }
}
