namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// A role an employee holds in the organisation.
    /// </summary>
    public class OrganisationRole
    {
        public long RoleId { get; set; }

        public string RoleName { get; set; }
    }
}
