using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Markup;
using PelroMex.Common.Delegates;
using PelroMex.ViewModels;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for TabControlList.xaml
    /// </summary>
    public partial class TabControlList : UserControl
    {
        public TabControl[] tabItems;

        public TabControlList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the titles and tabs
        /// </summary>
        /// <param name="size">number of tab titles</param>
        /// <param name="labelNamesList">list of titles of the tabs</param>
        /// <param name="currentSelected">currently active tab</param>
        public void Init(int size, ObservableCollection<string> labelNamesList, string currentSelected, MouseClickDelegate tabChanged)
        {
            //Initialize tabs
            this.tabItems = new TabControl[size];
            for (int i = 0; i < size; i++)
            {
                this.tabItems[i] = new TabControl();
                string name = labelNamesList[i];

                //if current tab is selected then highlighted it else unhighlighted it
                this.tabItems[i].DataContext = currentSelected.Equals(name) ? 
                    new TabControlVM(name, true, tabChanged) : 
                    new TabControlVM(name, false, tabChanged);

                this.StackTabControl.Children.Add(this.tabItems[i]);
                // Grid.Column has no effect inside the StackPanel; the order of the stacked
                // entries alone decides their layout.
                Grid.SetColumn(this.tabItems[i], i);
            }
        }

        /// <summary>
        /// Select the current item. Highlight it and unhighlight the rest of the items.
        /// </summary>
        /// <param name="selectedItem">The item to select</param>
        public void Select(string selectedItem)
        {
            foreach (var child in this.StackTabControl.Children)
            {
                TabControl tab = child as TabControl;

                if (tab != null)
                {
                    TabControlVM model = tab.DataContext as TabControlVM;

                    if (model != null)
                    {
                        model.IsCurrentlySelected = (model.Label.Equals(selectedItem));
                    }
                }
            }
        }
    }
}
