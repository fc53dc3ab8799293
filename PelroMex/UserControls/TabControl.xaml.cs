using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using PelroMex.Common.Utils;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for TabControl.xaml
    /// </summary>
    public partial class TabControl : UserControl
    {
        private RadioButton[] _tabItems;
        private MouseDownDelegate _displayFeaturesTabChangedDelegate;
        /// <summary>
        /// Set during a programmatic check so RadioButtonChecked does not run SelectEx a second
        /// time and raise the callback twice.
        /// </summary>
        private bool _internalFlag;

        public TabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the titles and radio buttons
        /// </summary>
        /// <param name="size">number of tab titles</param>
        /// <param name="labelNamesList">list of titles of the tabs</param>
        /// <param name="currentSelected">currently active tab</param>
        public void Init(int size, ObservableCollection<string> labelNamesList, string currentSelected, MouseDownDelegate displayFeaturesTabChanged)
        {
            //Initialize radio buttons
            this._tabItems = new RadioButton[size];
            this._displayFeaturesTabChangedDelegate = displayFeaturesTabChanged;
            for (int i = 0; i < size; i++)
            {
                this._tabItems[i] = new RadioButton();
                this._tabItems[i].Content = labelNamesList[i];

                this._tabItems[i].Style = (Style)FindResource("RadioButtonTabControlStyle");

                // The handler is attached before IsChecked is set, so the initially selected tab
                // raises Checked right away and invokes the callback during Init.
                this._tabItems[i].Checked += RadioButtonChecked;
                this._tabItems[i].IsChecked = labelNamesList[i].Equals(currentSelected);
                SetAutomationProperties(this._tabItems[i], true == this._tabItems[i].IsChecked);

                this.gridTabControl.ColumnDefinitions.Add(new ColumnDefinition());
                this.gridTabControl.Children.Add(this._tabItems[i]);
                Grid.SetColumn(this._tabItems[i], i);
            }
        }

        // if item is selected then set AutomationProperty of control to "Selected"
        // else set AutomationProperty of that control to string.Empty
        private void SetAutomationProperties(RadioButton radioButton, bool isSelected)
        {
            AutomationProperties.SetItemStatus(radioButton, isSelected ? "Selected" : string.Empty);
        }

        private void RadioButtonChecked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // User clicks pass internalUpdate true, because the button is already checked.
            if (!_internalFlag && rb != null)
            {
                SelectEx(rb.Content.ToString(),true);
            }
        }

        /// <summary>
        /// Select the current item. Highlight it and unhighlight the rest of the items.
        /// </summary>
        /// <param name="item">The item to select</param>
        public void Select(string item)
        {
            SelectEx(item, false);
        }

        /// <summary>
        /// Select the current item. Highlight it and unhighlight the rest of the items.
        /// </summary>
        /// <param name="item">The item to select</param>
        private void SelectEx(string item, bool internalUpdate)
        {
            foreach (var child in this.gridTabControl.Children)
            {
                if (child.GetType() == typeof(RadioButton))
                {
                    var radioButton = child as RadioButton;
                    if (radioButton != null)
                    {
                        if (item.Equals(radioButton.Content))
                        {
                            if (!internalUpdate)
                            {
                                _internalFlag = true;
                                radioButton.IsChecked = true;
                                _internalFlag = false;
                            }
                            SetAutomationProperties(radioButton, true);
                        }
                        else
                        {
                            // Unchecking never raises Checked, so no guard is needed here.
                            radioButton.IsChecked = false;
                            SetAutomationProperties(radioButton, false);
                        }
                    }
                }
            }

            if (_displayFeaturesTabChangedDelegate != null)
            {
                _displayFeaturesTabChangedDelegate(item);
            }
        }

        /// <summary>
        /// Gets currently checked tab's content.
        /// </summary>
        public string CurrentSelected()
        {
            return (from radioButton in this.gridTabControl.Children.Cast<object>()
                        .Where(child => child.GetType() == typeof(RadioButton))
                        .OfType<RadioButton>()
                    where (radioButton.IsChecked == true)
                    select radioButton.Content as string).FirstOrDefault();
        }
    }
}
