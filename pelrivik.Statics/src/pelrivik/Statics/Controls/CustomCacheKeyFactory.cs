using FFImageLoading.Forms;
using System;

namespace pelrivik.Statics.Controls
{
    /// <summary>
    /// Custom cache key factory.
    /// </summary>
    public class CustomCacheKeyFactory : ICacheKeyFactory
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <returns>The key.</returns>
        /// <param name="imageSource">Image source.</param>
        /// <param name="bindingContext">Binding context.</param>
		public string GetKey(Xamarin.Forms.ImageSource imageSource, object bindingContext)
		{
            // Each call makes a new GUID, so no request ever matches a cached image.
            return Guid.NewGuid().ToString();    
		}
	}
}
