namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Link from one employee to one organisation role by their ids; the class itself does not stop
    /// duplicate pairs.
    /// </summary>
    public class Employee_OrganisationRole
    {
        public long EmployeeId { get; set; }

        public long OrganisationRoleId { get; set; }
    }
}
