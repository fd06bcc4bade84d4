// Stand-in for FFImageLoading.Forms: the key an image is cached under.
namespace FFImageLoading.Forms
{
    public interface ICacheKeyFactory
    {
        string GetKey(Xamarin.Forms.ImageSource imageSource, object bindingContext);
    }
}
