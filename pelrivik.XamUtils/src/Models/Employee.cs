using pelrivik.XamUtils.Reposiory.Model;
using System;
using System.Collections.Generic;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Employee profile whose setters notify bound views only when the stored value actually
    /// changes, so reassigning an equal value raises nothing.
    /// </summary>
    public class Employee : BaseModel<long>
    {
        private long userId;

        public long UserId
        {
            get { return userId; }
            set
            {
                // The equality check comes before any notification, so setting the same id twice
                // fires the event once at most.
                if (userId == value)
                    return;

                userId = value;
                RaisePropertyChanged();
            }
        }

        private string firstname;

        public string Firstname
        {
            get { return firstname; }
            set
            {
                // Ordinal comparison, so a change in case alone, such as "anna" to "Anna", still
                // counts as a change and notifies.
                if (String.Equals(firstname, value, StringComparison.Ordinal))
                    return;

                firstname = value;
                // FullName has no backing field and so never raises its own event; it is only
                // refreshed through this call and the matching one in Lastname.
                RaisePropertyChanged("FullName");
                RaisePropertyChanged();
            }
        }

        public string FullName
        {
            get
            {
                // A null part comes out as an empty string, so only a first name of "Ann" gives
                // "Ann " with a trailing space.
                return $"{Firstname} {Lastname}";
            }
        }

        private string _lastname;

        public string Lastname
        {
            get { return _lastname; }
            set
            {
                if (String.Equals(_lastname, value, StringComparison.Ordinal))
                    return;

                _lastname = value;
                // Must stay paired with the FullName call in Firstname, or a view bound to
                // FullName misses surname edits.
                RaisePropertyChanged("FullName");
                RaisePropertyChanged();
            }
        }

        private string email;

        public string Email
        {
            get { return email; }
            set
            {
                if (String.Equals(email, value, StringComparison.Ordinal))
                    return;

                email = value;
                RaisePropertyChanged();
            }
        }

        private bool validated;

        public bool Validated
        {
            get { return validated; }
            set
            {
                if (validated == value)
                    return;

                validated = value;
                RaisePropertyChanged();
            }
        }

        private long activeRoleId;

        public long ActiveRoleId
        {
            get { return activeRoleId; }
            set
            {
                if (activeRoleId == value)
                    return;

                activeRoleId = value;
                RaisePropertyChanged();
            }
        }

        private List<OrganisationRole> _roles;

        public List<OrganisationRole> Roles
        {
            get { return _roles; }
            set
            {
                // This compares list references, not contents, so adding to or removing from the
                // current list raises no notification; only assigning a different list does.
                if (Equals(_roles, value))
                    return;

                _roles = value;
                RaisePropertyChanged();
            }
        }

        private string _cname;

        public string CompanyName
        {
            set
            {
                if (String.Equals(_cname, value, StringComparison.Ordinal))
                    return;

                _cname = value;
                RaisePropertyChanged();
            }
            get { return _cname; }
        }

        private string _position;

        public string Position
        {
            set
            {
                if (String.Equals(_position, value, StringComparison.Ordinal))
                    return;

                _position = value;
                RaisePropertyChanged();
            }
            get { return _position; }
        }

        private long imageId;

        public long ImageId
        {
            set
            {
                if (imageId == value)
                    return;

                imageId = value;
                RaisePropertyChanged();
            }
            get { return imageId; }
        }

        private string mobileNumber;

        public string MobileNumber
        {
            get { return mobileNumber; }
            set
            {
                if (String.Equals(mobileNumber, value, StringComparison.Ordinal))
                    return;

                mobileNumber = value;
                RaisePropertyChanged();
            }
        }

        private string password;

        public string Password
        {
            get { return password; }
            set
            {
                if (String.Equals(password, value, StringComparison.Ordinal))
                    return;

                password = value;
                RaisePropertyChanged();
            }
        }

        private string confirmPassword;

        public string ConfirmPassword
        {
            get { return confirmPassword; }
            set
            {
                if (String.Equals(confirmPassword, value, StringComparison.Ordinal))
                    return;

                confirmPassword = value;
                RaisePropertyChanged();
            }
        }

        private string oldPassword;

        public string OldPassword
        {
            get { return oldPassword; }
            set
            {
                if (String.Equals(oldPassword, value, StringComparison.Ordinal))
                    return;

                oldPassword = value;
                RaisePropertyChanged();
            }
        }

        private int? targetingFlag;

        /// <summary>
        /// 1 for an employee of the organisation; null or any other value for an external user.
        /// </summary>
        public int? TargetingFlag
        {
            get { return targetingFlag; }
            set
            {
                if (targetingFlag == value)
                    return;

                targetingFlag = value;
                RaisePropertyChanged();
            }
        }

        private string cellPhone;

        public string CellPhone
        {
            get { return cellPhone; }
            set
            {
                if (String.Equals(cellPhone, value, StringComparison.Ordinal))
                    return;

                cellPhone = value;
                RaisePropertyChanged();
            }
        }

        public Employee()
        {
            // The list starts empty rather than null, so code reading Roles on a new employee can
            // iterate over it without a null check.
            Roles = new List<OrganisationRole>();
        }
    }
}
