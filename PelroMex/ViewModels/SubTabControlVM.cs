/*
 * View model for one sub-tab with a title, a selection flag and a public click callback. The
 * constructor sets the title field directly, so no notification is raised for it, but sets
 * IsSelected through its setter. Reading SubTabClickCommand returns a new RelayCommand whose
 * action passes the current title to SubTabClicked.
 */
using System;
using System.Windows.Input;
using System.Linq.Expressions;
using PelroMex.Common;
using PelroMex.Common.Delegates;

namespace PelroMex.ViewModels
{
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

        public ICommand SubTabClickCommand
        {
            // A new RelayCommand is created on every read of the property.
            get { return new RelayCommand(parameters => SubTabMouseDown(), null); }
        }

        public string SubTabTitle
        {
            get { return this.subTabTitle; }
            set { this.subTabTitle = value; this.NotifyPropertyChanged("SubTabTitle"); }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; this.NotifyPropertyChanged("IsSelected"); }
        }

        private void SubTabMouseDown()
        {
            // The handler receives the title, not this view model, so it identifies the sub-tab by
            // its text.
            this.SubTabClicked(this.SubTabTitle);
        }
    }
}
