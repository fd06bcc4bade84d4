using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// An entry a module offers the shell: a side-menu row or a home tile. Url is the Prism
    /// navigation path. Only BadgeBinding and IsExpanded change while shown, so only they notify.
    /// </summary>
    public class SidebarMenuItem : INotifyPropertyChanged
    {
        private int? _badgeBinding;
        private bool _isExpanded;

        public string Title { get; set; }

        public string Url { get; set; }

        public char Icon { get; set; }

        /// <summary>
        /// Sort key within a section.
        /// </summary>
        public int OrderIndex { get; set; }

        public List<SidebarMenuItem> ChildItems { get; set; }

        public bool IsGroup { get; set; }

        /// <summary>
        /// A tile that opens its Url with ChildItems as the sub-menu.
        /// </summary>
        public bool NavigateToSubMenu { get; set; }

        public int? BadgeBinding
        {
            get { return _badgeBinding; }
            set
            {
                if (_badgeBinding == value)
                    return;
                _badgeBinding = value;
                RaisePropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                RaisePropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds an entry. Modules name the sort key order, orderIndex or priority; whichever is
        /// given is the OrderIndex. The module name, group and colours belong to the modules' own
        /// bookkeeping and tile styles and are not kept.
        /// </summary>
        public static SidebarMenuItem Item(string title, string url, string moduleName, string group, char icon,
            int? badge = null, List<SidebarMenuItem> childItems = null, bool navigateToSubMenu = false, int order = 0,
            int orderIndex = 0, int priority = 0, Color? titleColor = null, Color? iconColor = null,
            Color? backgroundColor = null, Color? badgeBackgroundColor = null)
        {
            return new SidebarMenuItem
            {
                Title = title,
                Url = url,
                Icon = icon,
                BadgeBinding = badge,
                ChildItems = childItems,
                NavigateToSubMenu = navigateToSubMenu,
                OrderIndex = order != 0 ? order : orderIndex != 0 ? orderIndex : priority
            };
        }
    }
}
