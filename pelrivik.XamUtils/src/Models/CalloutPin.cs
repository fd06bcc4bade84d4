using System;
using TK.CustomMap;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// A map pin for one item (a facility, an incident…) with what its callout shows; Type tells
    /// the kind of item (see MobileDTOs.PinType).
    /// </summary>
    public class CalloutPin : TKCustomMapPin
    {
        public Guid ItemId { get; set; }

        public string ActionDate { get; set; }

        public int Type { get; set; }

        public string Status { get; set; }

        public string CalloutImage { get; set; }

        public bool HasMarkerImage { get; set; }
    }
}
