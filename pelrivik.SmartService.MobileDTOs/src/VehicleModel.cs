/*
 * Vehicle details for an incident, linked by a Guid of the same type as Incident's key. Year is
 * text, not a number.
 */
using System;

namespace pelrivik.SmartService.MobileDTOs
{
    public class VehicleModel
    {
        public string Make { get; set; }
        public string Model { get; set; }
        public string Year { get; set; }
        public string Color { get; set; }
        public string LicensePlate { get; set; }
        public string Description { get; set; }
        public Guid IncidentId { get; set; }
    }
}
