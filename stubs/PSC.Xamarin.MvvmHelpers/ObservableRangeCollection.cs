// Stand-in for PSC.Xamarin.MvvmHelpers' ObservableRangeCollection: Refractored.MvvmHelpers' one
// (ReplaceRange, AddRange, RemoveRange raise one change for the whole range) under the PSC name.
using System.Collections.Generic;

namespace PSC.Xamarin.MvvmHelpers
{
    public class ObservableRangeCollection<T> : global::MvvmHelpers.ObservableRangeCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
        {
        }
    }
}
