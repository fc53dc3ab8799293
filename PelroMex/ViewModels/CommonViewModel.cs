/*
 * View model for a labelled list of strings. It holds the items, the index of the current
 * selection, a label view model, and a callback that receives the selected text. Select maps a
 * text to its index and then calls the callback, and SelectionChanged goes through Select.
 * Property setters raise change notifications through NotifyPropertyChanged, which BaseViewModel
 * provides.
 */
namespace PelroMex.ViewModels
{
    using System.Collections.ObjectModel;

    using PelroMex.Common;
    using PelroMex.Common.Utils;

    public class CommonViewModel : BaseViewModel
    {
        private ObservableCollection<string> items;

        private int currentSelectedIndex;

        private IntelLabelControlViewModel intelLabelHelpViewModel;

        /// <summary>
        /// Only the three-argument constructor sets this. The parameterless constructor leaves it
        /// null.
        /// </summary>
        private readonly MouseDownDelegate selectionChanged;

        public ObservableCollection<bool> InterlacedFlag = new ObservableCollection<bool>();

        public ObservableCollection<ushort> RRValue = new ObservableCollection<ushort>();

        public CommonViewModel(string labelName, ObservableCollection<string> listItems, MouseDownDelegate SelectedItemChanged)
        {
            // The label goes through the property setter, so bindings see the new label view
            // model.
            this.IntelLabelHelpViewModel = new IntelLabelControlViewModel(labelName);
            this.Items = listItems;
            this.selectionChanged = SelectedItemChanged;
        }

        public CommonViewModel()
        {
        }

        public ObservableCollection<string> Items
        {
            get
            {
                return this.items;
            }

            set
            {
                this.items = value;
                this.NotifyPropertyChanged("Items");
            }
        }

        public int CurrentSelectedIndex
        {
            get
            {
                return this.currentSelectedIndex;
            }

            set
            {
                this.currentSelectedIndex = value;
                this.NotifyPropertyChanged("CurrentSelectedIndex");
            }
        }

        public IntelLabelControlViewModel IntelLabelHelpViewModel
        {
            get
            {
                return this.intelLabelHelpViewModel;
            }

            set
            {
                this.intelLabelHelpViewModel = value;
                this.NotifyPropertyChanged("IntelLabelHelpViewModel");
            }
        }

        /// <summary>
        /// Select already invokes the callback, so the selection is reported once.
        /// </summary>
        public void SelectionChanged(string selectedItem)
        {
            this.Select(selectedItem);
        }

        public void Select(string item)
        {
            // The loop does not stop at the first match, so with duplicates the last index wins.
            // For example, items [a, b, a] with "a" selected set the index to 2.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Equals(item))
                {
                    this.CurrentSelectedIndex = i;
                }
            }

            // The callback runs even when no item matched, and CurrentSelectedIndex then keeps its
            // previous value.
            this.selectionChanged(item);
        }
    }
}
