// Stand-in for FFImageLoading.Work.ITransformation: a change applied to an image after it loads.
// Nothing draws pixels here, so a transformation is only its key (part of the cache key).
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        string Key { get; }
    }
}
