using System;
namespace pelrivik.SmartService.MobileDTOs
{
    /// <summary>
    /// Carries no key. Incident marks it [Ignore, JsonIgnore], so it is neither stored in SQLite
    /// nor serialized with the incident.
    /// </summary>
    public class SuspectModel
    {
        public string Firstname { get; set; }

        public string Lastname { get; set; }

        /// <summary>
        /// Always joined with one space, even when a part is null. Firstname "A" with no Lastname
        /// gives "A ", and with neither set it gives " ".
        /// </summary>
        public string Fullname { get{ return Firstname + " " + Lastname; } }

        /// <summary>
        /// If the person that causes the abuse is a minor, this will be the victim's name
        /// </summary>
        public string VictimName { get; set; }

        /// <summary>
        /// If the person that causes the abuse is a minor, this will be the victim's age
        /// </summary>
        public string VictimAge { get; set; }

        /// <summary>
        /// If the person that causes the abuse is a minor, this will be the victim's grade
        /// </summary>
        public string VictimsGrade { get; set; }


        public string Alias { get; set; }

        public string Race { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// Height, Weight, Age and DateOfBirth are free text and are never parsed here.
        /// </summary>
        public string Height { get; set; }

        public string Weight { get; set; }

        public string HairColor { get; set; }

        public string FacialHair { get; set; }
        public string EyeColor { get; set; }

        /// <summary>
        /// Glasses and IsViolent default to false, so an unanswered question reads the same as no.
        /// </summary>
        public bool Glasses { get; set; }

        public string PhoneNumber { get; set; }

        public string Age { get; set; }

        public string IdNumber { get; set; }

        /// <summary>
        /// Separate from LinksOfSocialMedia below. Setting one leaves the other unchanged.
        /// </summary>
        public string LinksToSocialMedia { get; set; }

        public string CompleteAddress { get; set; }

        public string DescriptionOfRecidence { get; set; }
        public string Clothing { get; set; }
        public string CriminalHistory { get; set; }

        /// <summary>
        /// Other activities include stealing, drinking, vandalism, acting out sexually, gang memberships, criminal or potentially criminal activities - particularly ones that the child reporter may not find significant - and the presence of unauthorized strange people.
        /// </summary>
        public string OtherActivities { get; set; }

        public string Weapons { get; set; }

        /// <summary>
        /// Are there unvaccenated animals on the premises where children live? Do children play around garbage containers, in dirty excavation areas, or with domestic or wild animals?
        /// </summary>
        public string Animals { get; set; }

        /// <summary>
        /// Are there known gang members (family members or not) frequenting the house, highly unusual numbers of people coming and going from the house, the presence of strange people in general, any evidence of gang activity even outside the premises?
        /// </summary>
        public string GangActivity { get; set; }

        /// <summary>
        /// Is there a common work schedule for family members that requires unsupervised care of young children?
        /// </summary>
        public string WorkSchedule { get; set; }

        /// <summary>
        /// does the abuser know that they are abusing the victim
        /// </summary>
        public string AwarenessOfAbuse { get; set; }

        /// <summary>
        /// What is the abuser relationship to the victim
        /// </summary>
        public string VictimRelationship { get; set; }

        /// <summary>
        /// location where abuse was witnessed
        /// </summary>
        public string LocationWitnessed { get; set; }

        /// <summary>
        /// Date Witnessed
        /// </summary>
        public DateTime? DateWitnessed { get; set; }
        /// <summary>
        /// Date and time are held apart, so either can be null without the other.
        /// </summary>
        public TimeSpan? TimeWitnessed { get; set; }


        /// <summary>
        /// Type of Abuse
        /// </summary>
        public string TypeOfAbuse { get; set; }


        /// <summary>
        /// Frequency Of Abuse
        /// </summary>
        public string FrequencyOfAbuse { get; set; }

        /// <summary>
        /// Is anyone else abusing the victim
        /// </summary>
        public string AnyoneElseAbusingVictim { get; set; }

        /// <summary>
        /// Was the victim treated in a hospital and for what
        /// </summary>
        public string HospitalTreatmentInfo { get; set; }

        /// <summary>
        /// Any additional comments from the child regarding the suspect
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Has the suspect caused any violent situations
        /// </summary>
        public bool IsViolent { get; set; }

        /// <summary>
        /// A nullable date, while DateOfBirth below is free text.
        /// </summary>
        public DateTime? DateLastSeen { get; set; }

        public string ScarsMarksTattoosPiercings { get; set; }

        public string LiveWithAnyone { get; set; }

        public string WhyWanted { get; set; }

        public string DateOfBirth { get; set; }

        public string RelationshipWithSchool { get; set; }

        public string LinksOfSocialMedia { get; set; }

        public string PassportNumber { get; set; }
    }
}
