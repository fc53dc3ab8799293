using System;
using System.Windows.Input;
using System.Linq.Expressions;
using PelroMex.Common;
using PelroMex.Common.Delegates;

namespace PelroMex.ViewModels
{
    /// <summary>
    /// View model for one sub-tab. A click is reported by its title through SubTabClicked.
    /// </summary>
    public class SubTabControlVM : BaseViewModel
    {
        private string subTabTitle;
        private bool isSelected;
        public MouseClickDelegate SubTabClicked;

        public SubTabControlVM()
        {
        }

        public SubTabControlVM(string label, Boolean isCurrentlySelected, MouseClickDelegate subTabClicked)
        {
            this.subTabTitle = label;
            this.IsSelected = isCurrentlySelected;
            this.SubTabClicked = subTabClicked;
        }

        /// <summary>
        /// A new RelayCommand is built on every get, so bindings never share one instance.
        /// </summary>
        public ICommand SubTabClickCommand
        {
            get { return new RelayCommand(parameters => SubTabMouseDown(), null); }
        }

        public string SubTabTitle
        {
            get { return this.subTabTitle; }
            // The raised name is the field name "subTabTitle", not the property name
            // "SubTabTitle".
            set { this.subTabTitle = value; this.NotifyPropertyChanged("subTabTitle"); }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            // No change notification is raised here, so bound views do not see later changes.
            set { this.isSelected = value; }
        }

        /// <summary>
        /// Throws when SubTabClicked is null, as it is after the parameterless constructor.
        /// </summary>
        private void SubTabMouseDown()
        {
            this.SubTabClicked(this.SubTabTitle);
        }
    }
}
