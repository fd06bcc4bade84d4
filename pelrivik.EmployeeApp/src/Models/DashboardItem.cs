namespace pelrivik.EmployeeApp.Models
{
    public class DashboardItem
    {
        /// <summary>
        /// Icon is nullable, so an item may be created without one.
        /// </summary>
        public DashboardItem(string name, char? icon)
        {
            Name = name;
            Icon = icon;
        }
        public string Name { get; set; }

        public char? Icon { get; set; }
    }
}
