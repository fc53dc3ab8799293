/*
 * Holds one label string for binding. The one-argument constructor goes through the Label setter,
 * so a change notification is raised, while the parameterless one leaves Label null.
 */
namespace PelroMex.ViewModels
{
    using PelroMex.Common;

    public class IntelLabelControlViewModel : BaseViewModel
    {
        private string label;

        public IntelLabelControlViewModel(string label)
        {
            this.Label = label;
        }

        public IntelLabelControlViewModel()
        {
        }

        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = value;
                this.NotifyPropertyChanged("Label");
            }
        }
    }
}
