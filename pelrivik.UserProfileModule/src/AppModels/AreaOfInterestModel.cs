namespace pelrivik.UserProfileModule.AppModels
{
    using System;
    using pelrivik.XamUtils.Reposiory.Model;

    /// <summary>
    /// Selectable area-of-interest item; setters raise change notifications only when the value
    /// actually differs.
    /// </summary>
    public class AreaOfInterestModel : BaseModel<Guid>
    {
        private string _name;
        private bool _selected;
        private int _referenceId;

        public string Name
        {
            get => _name;
            set
            {
                // Ordinal comparison, so a case-only rename still notifies.
                if (string.Equals(_name, value)) return;
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public bool IsSelected
        {
            get => _selected;
            set
            {
                if (_selected == value) return;
                _selected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public int ReferenceId
        {
            get => _referenceId;
            set
            {
                if (_referenceId == value) return;
                _referenceId = value;
                RaisePropertyChanged(nameof(ReferenceId));
            }
        }

        /// <summary>
        /// Setting through the properties raises change notifications during construction;
        /// ReferenceId stays zero.
        /// </summary>
        public AreaOfInterestModel(string description, bool isSelected = false)
        {
            Name = description;
            IsSelected = isSelected;
        }

        public AreaOfInterestModel()
        {
        }
    }
}
