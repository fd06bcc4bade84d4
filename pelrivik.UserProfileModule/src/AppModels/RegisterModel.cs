/*
 * Carries registration fields as plain settable strings with no checks of its own, so any of them
 * may be null or empty.
 */
namespace pelrivik.UserProfileModule.AppModels
{
    /// <summary>
    /// What a registration form sends to create an account.
    /// </summary>
    public class RegisterModel
    {
        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CompanyName { get; set; }

        public string Position { get; set; }

        public string Email { get; set; }

        public string CellPhone { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Nothing in this type compares this value with Password.
        /// </summary>
        public string ConfirmPassword { get; set; }
    }
}
