using System;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Entry in the home menu; none of its changes reach a bound view after binding.
    /// </summary>
    public class HomeMenuItem
    {
        public string Icon { get; set; }

        public string Url { get; set; }

        public string Title { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// Null means no badge, which is different from a count of zero.
        /// </summary>
        public int? Badge { get; set; } = null;

        /// <summary>
        /// Holds the type of the page linked to this entry and may be null.
        /// </summary>
        public Type TargetType
        {
            get;
            set;
        }
    }
}
