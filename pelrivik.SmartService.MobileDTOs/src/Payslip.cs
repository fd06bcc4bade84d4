/*
 * A payslip entry: its period, a link and an optional file id. It has no BaseModel key.
 */
using System;
namespace pelrivik.SmartService.MobileDTOs
{
    public class Payslip
    {
        public string Name { get; set; }
        public DateTime PeriodStartDate { get; set; }
        public DateTime PeriodEndTime { get; set; }

        public string Uri { get; set; }
        public long? PayslipfileId { get; set; }
    }
}
