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
    /// Interaction logic for SubTabList.xaml
    /// </summary>
    public partial class SubTabList : UserControl
    {
        private SubTab[] subtabItems;

        public SubTabList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the titles and sub tabs
        /// </summary>
        /// <param name="size">number of tab titles</param>
        /// <param name="labelNamesList">list of titles of the tabs</param>
        /// <param name="currentSelected">currently active tab</param>
        public void Init(int size, ObservableCollection<string> labelNamesList, string currentSelected, MouseClickDelegate tabChanged)
        {
            //Initialize sub tabs
            this.subtabItems = new SubTab[size];
            for (int i = 0; i < size; i++)
            {
                this.subtabItems[i] = new SubTab();
                string name = labelNamesList[i];

                //if current tab is selected then highlighted it else unhighlighted it
                this.subtabItems[i].DataContext = currentSelected.Equals(name) ? new SubTabControlVM(name, true, tabChanged) : 
                    new SubTabControlVM(name,false, tabChanged);

                this.StackSubTabControl.Children.Add(this.subtabItems[i]);
            }
        }

        /// <summary>
        /// Select the current item. Highlight it and unhighlight the rest of the items.
        /// </summary>
        /// <param name="selectedItem">The item to select</param>
        public void Select(string selectedItem)
        {
            foreach (var child in this.StackSubTabControl.Children)
            {
                SubTab subTab = child as SubTab;

                if (subTab != null)
                {
                    SubTabControlVM model = subTab.DataContext as SubTabControlVM;

                    if (model != null)
                    {
                        model.IsSelected = (model.SubTabTitle.Equals(selectedItem));
                    }
                }
            }
        }
    }
}
