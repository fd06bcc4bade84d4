/*
 * An incident type with its labels and per-field settings, the field settings being stored as
 * nullable ints.
 */
using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
    public class IncidentType : BaseModel<Guid>
    {
        public IncidentType()
        {
            // Chained assignment: Description, then HintText, then sEmpty all get the empty
            // string, which the next line copies into Name and Category.
            var sEmpty = HintText = Description = string.Empty;
            Name = Category = sEmpty;
            
            // Sets VictimNameField, DescriptionField, FacilityField and IsPublicField to 0.
            // LocationField, TextField1, TextField2 and IsPublicFieldDefault stay null, so code
            // reading them must handle both 0 and null.
            VictimNameField = DescriptionField = FacilityField = IsPublicField = 0;
            OrderIndex = 0;
        }

        public string Category { get; set; }
        public string Name { get; set; }
        public string HintText { get; set; }
        public string Description { get; set; }

        public int? LocationField { get; set; }
		public string LocationFieldLabel { get; set; }
        public int? DescriptionField { get; set; }
        public int? VictimNameField { get; set; }
        public int? IsPublicFieldDefault { get; set; }
        public int? IsPublicField { get; set; }
        public int? FacilityField { get; set; }
        public string FacilityFieldLabel { get; set; }

        public int? TextField1 { get; set; }
        public string TextField1Label { get; set; }

        public int? TextField2 { get; set; }
        public string TextField2Label { get; set; }

        public string MarkerUrl { get; set; }

        public bool ContactDetailsRequired { get; set; }

        public int OrderIndex { get; set; }

        public long? Flags { get; set; }
    }
}
