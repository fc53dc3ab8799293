using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PelroMex.Common.Utils;
using System.Collections.ObjectModel;
using PelroMex.ViewModels;
using System.Windows.Automation;


namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for HorizontalListControl.xaml
    /// </summary>
    public partial class HorizontalListControl : UserControl
    {
        /// <summary>
        /// Invoked with the chosen item's text on every selection change, whether it came from a
        /// click or from Select.
        /// </summary>
        private MouseDownDelegate selectionChangedDelegate;
        CommonViewModel commonViewModel;
        public ObservableCollection<string> Items;

        /// <summary>
        /// Items per row. This must be positive, because UpdateItems divides by it.
        /// </summary>
        int maxInRow = 2;//no of items per row

        /// <summary>
        /// Set while Select checks a button in code, so RadioButtonChecked does not re-enter
        /// SelectEx and the callback runs only once.
        /// </summary>
        private bool internalFlag = false;

        #region Constructor -Initialization

        /// <summary>
        /// Initializes the component.
        /// </summary>
        public HorizontalListControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            // Valid only after Init, which creates the view model. Before that, both accessors
            // throw NullReferenceException.
            get
            {
                return commonViewModel.IntelLabelHelpViewModel.Label;
            }
            set
            {
                commonViewModel.IntelLabelHelpViewModel.Label = value;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified label name.
        /// </summary>
        /// <param name="labelName">Name of the label.</param>
        /// <param name="listItems">The list items.</param>
        /// <param name="maxItemsInRow">The max items in row.</param>
        /// <param name="currentSelected">The current selected.</param>
        /// <param name="selectionChanged">The selection changed.</param>
        public void Init(string labelName, ObservableCollection<string> listItems, int maxItemsInRow, string currentSelected, MouseDownDelegate selectionChanged)
        {
            // The delegate is stored before UpdateItems, so checking the preselected button during
            // the build already invokes it with currentSelected.
            selectionChangedDelegate = selectionChanged;

            commonViewModel = new CommonViewModel(labelName, listItems, selectionChanged);
            DataContext = commonViewModel;

            labelAndHelpControl.DataContext = commonViewModel.IntelLabelHelpViewModel;

            maxInRow = maxItemsInRow;

            UpdateItems(listItems, currentSelected);

            // UpdateItems clears and rebuilds the row definitions, so the label row can only be
            // hidden after it. Its height goes to zero, so the item rows keep their places. A later
            // UpdateItems call gives that row its height back.
            if (labelName == null || labelName.Equals(""))
            {
                gridHzListControl.RowDefinitions[0].Height = new GridLength(0);
                labelAndHelpControl.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Initializes the specified label name.
        /// </summary>
        /// <param name="labelName">Name of the label.</param>
        /// <param name="listItems">The list items.</param>
        /// <param name="maxItemsInRow">The max items in row.</param>
        /// <param name="currentSelected">The current selected.</param>
        /// <param name="selectionChanged">The selection changed.</param>
        /// <param name="type">Resource name.</param>
        public void Init(string labelName, ObservableCollection<string> listItems, int maxItemsInRow, string currentSelected, MouseDownDelegate selectionChanged, string type)
        {
            selectionChangedDelegate = selectionChanged;

            commonViewModel = new CommonViewModel(labelName, listItems, selectionChanged);
            DataContext = commonViewModel;

            labelAndHelpControl.DataContext = commonViewModel.IntelLabelHelpViewModel;

            this.maxInRow = maxItemsInRow;

            // Same as the other overload, except the radio button style comes from the resource
            // key in type.
            UpdateItems(listItems, currentSelected, type);

            if (labelName == null || labelName.Equals(""))
            {
                gridHzListControl.RowDefinitions[0].Height = new GridLength(0);
                labelAndHelpControl.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Updates the items.
        /// </summary>
        /// <param name="listItems">The list items.</param>
        /// <param name="selectedItem">The selected item.</param>
        public void UpdateItems(ObservableCollection<string> listItems, string selectedItem)
        {
            Items = listItems;
            // Row 0 holds the label and row 1 the first item row. Each further item row adds one
            // definition.
            gridHzListControl.RowDefinitions.Clear();
            gridHzListControl.RowDefinitions.Add(new RowDefinition());
            gridHzListControl.RowDefinitions.Add(new RowDefinition());
            this.gridFirstRow.ColumnDefinitions.Clear();
            this.gridFirstRow.Children.Clear();
            // Row grids of an earlier call are removed, so their buttons do not stay under the new
            // ones.
            foreach (Grid g in this.gridHzListControl.Children.OfType<Grid>().Where(child => child != this.gridFirstRow).ToList())
            {
                this.gridHzListControl.Children.Remove(g);
            }

            // This counts the rows after the first. For 5 items at 2 per row, (5 - 1) / 2 = 2,
            // which gives rows of 2, 2 and 1. An empty list creates no buttons.
            int extraRows = (listItems.Count - 1) / maxInRow;

            for (int k = 0; k < extraRows; k++)
            {
                this.gridHzListControl.RowDefinitions.Add(new RowDefinition());
            }
            int itemsLeft = listItems.Count;

            RadioButton radioButton = null;

            for (int i = 0; i < extraRows + 1; i++)
            {
                Grid rowGrid = null;
                // The first row reuses gridFirstRow. Each later row gets its own grid.
                if (0 < i)
                {
                    rowGrid = new Grid();
                }

                // itemsLeft counts the items not yet placed, so the last row takes the remainder,
                // for example 1 of 5.
                int itemsInRow = (itemsLeft > maxInRow ? maxInRow : itemsLeft);
                itemsLeft = itemsLeft - maxInRow;

                for (int j = 0; j < itemsInRow; j++)
                {
                    radioButton = new RadioButton();

                    if (i == 0)
                    {
                        gridFirstRow.ColumnDefinitions.Add(new ColumnDefinition());
                        gridFirstRow.Children.Add(radioButton);
                    }
                    else if (rowGrid != null)
                    {
                        rowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        rowGrid.Children.Add(radioButton);
                    }
                    Grid.SetColumn(radioButton, j);
                    // Row i, column j maps to item i * maxInRow + j. With 2 per row, row 2, column
                    // 0 is item 4.
                    radioButton.Content = listItems[i * maxInRow + j];
                    // FindResource throws if the style key cannot be found.
                    radioButton.Style = (Style)FindResource("RadioButtonCheckMarkStyle");
                    // The handler is attached before IsChecked is set, so the preselected button
                    // raises Checked here and the selection callback runs during the build.
                    radioButton.Checked += new RoutedEventHandler(RadioButtonChecked);
                    // The comparison is ordinal and case-sensitive. If selectedItem is null or
                    // matches nothing, every button starts unchecked.
                    radioButton.IsChecked = listItems[i * maxInRow + j].Equals(selectedItem);

                    SetAutomationProperties(radioButton, true == radioButton.IsChecked);


				}

                if (rowGrid != null)
                {
                    // Add the new row
                    this.gridHzListControl.Children.Add(rowGrid);
                    // Row 0 is the label and row 1 is gridFirstRow, so item row i goes in grid
                    // row 1 + i.
                    Grid.SetRow(rowGrid, 1 + i);
                    rowGrid.VerticalAlignment = VerticalAlignment.Top;
                }
            }
        }

        /// <summary>
        /// Sets the automation properties.
        /// </summary>
        /// <param name="radioButton">The radio button.</param>
        /// <param name="isSelected">if set to <c>true</c> [selected].</param>
        private void SetAutomationProperties(RadioButton radioButton, bool isSelected)
        {
            // ItemStatus tells UI Automation clients which button is selected. It has to be
            // updated wherever IsChecked changes.
            if (isSelected)
            {
                AutomationProperties.SetItemStatus(radioButton, "Selected");
            }
            else
            {
                AutomationProperties.SetItemStatus(radioButton, string.Empty);
            }
        }

        /// <summary>
        /// Updates the items.
        /// </summary>
        /// <param name="listItems">The list items.</param>
        /// <param name="selectedItem">The selected item.</param>
        /// <param name="type">The Resource name.</param>
        public void UpdateItems(ObservableCollection<string> listItems, string selectedItem, string type)
        {
            Items = listItems;
            gridHzListControl.RowDefinitions.Clear();
            gridHzListControl.RowDefinitions.Add(new RowDefinition());
            gridHzListControl.RowDefinitions.Add(new RowDefinition());
            this.gridFirstRow.ColumnDefinitions.Clear();
            this.gridFirstRow.Children.Clear();
            // Row grids of an earlier call are removed, so their buttons do not stay under the new
            // ones.
            foreach (Grid g in this.gridHzListControl.Children.OfType<Grid>().Where(child => child != this.gridFirstRow).ToList())
            {
                this.gridHzListControl.Children.Remove(g);
            }

            int extraRows = (listItems.Count - 1) / maxInRow;

            for (int k = 0; k < extraRows; k++)
            {
                this.gridHzListControl.RowDefinitions.Add(new RowDefinition());
            }
            int itemsLeft = listItems.Count;

            RadioButton radioButton = null;

            for (int i = 0; i < extraRows + 1; i++)
            {
                Grid rowGrid = null;
                if (0 < i)
                {
                    rowGrid = new Grid();
                }

                int itemsInRow = (itemsLeft > maxInRow ? maxInRow : itemsLeft);
                itemsLeft = itemsLeft - maxInRow;

                for (int j = 0; j < itemsInRow; j++)
                {

                    radioButton = new RadioButton();
                    radioButton.Focusable = true;
                    radioButton.SetValue(RadioButton.IsTabStopProperty, true);
                    radioButton.Content = listItems[i * maxInRow + j];

                    radioButton.Style = (Style)FindResource(type);
                    radioButton.Checked += new RoutedEventHandler(RadioButtonChecked);
                    // IsChecked is set here before the button is parented. Checked still fires and
                    // the callback runs, but SelectEx cannot see this button yet.
                    radioButton.IsChecked = (listItems[i * maxInRow + j].Equals(selectedItem));

                    SetAutomationProperties(radioButton, true == radioButton.IsChecked);

                    if (i == 0)
                    {
                        gridFirstRow.ColumnDefinitions.Add(new ColumnDefinition());
                        gridFirstRow.Children.Add(radioButton);
                    }
                    else if (rowGrid != null)
                    {
                        rowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        rowGrid.Children.Add(radioButton);
                    }
                    Grid.SetColumn(radioButton, j);

                }

                if (rowGrid != null)
                {
                    // Add the new row
                    this.gridHzListControl.Children.Add(rowGrid);
                    Grid.SetRow(rowGrid, 1 + i);
                    rowGrid.VerticalAlignment = VerticalAlignment.Top;
                }
            }
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Radio button checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The RoutedEventArgs</param>
        private void RadioButtonChecked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Skipped while Select sets IsChecked itself, which avoids a second callback.
            if (rb != null && !internalFlag)
            {
                string item = rb.Content.ToString();
                SelectEx(item, true);
            }
        }

        /// <summary>
        /// Selects the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Select(string item)
        {
            SelectEx(item, false);
        }

        /// <summary>
        /// Selects the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="internalUpdate">while calling internally with ability to avoid updating check box from calling internal function.</param>
        private void SelectEx(string item, bool internalUpdate)
        {
            // Radio buttons group by parent panel, so buttons in different row grids do not
            // uncheck each other. Every row grid is walked and each non-matching button is
            // unchecked here.
            foreach (object objG in this.gridHzListControl.Children)
            {
                // The exact type match keeps to the item grids and skips the label control.
                if (objG.GetType() == typeof(Grid))
                {
                    Grid g = objG as Grid;
                    if (g != null)
                    {
                        foreach (object objC in g.Children)
                        {
                            RadioButton rb = objC as RadioButton;

                            if (rb != null)
                            {
                                // item must not be null once any button exists. A value that
                                // matches no button unchecks all of them and still reaches the
                                // callback.
                                if (item.Equals(rb.Content.ToString()))
                                {
                                    // After a user click the button is already checked. Setting it
                                    // is needed only when the call comes from Select.
                                    if (!internalUpdate)
                                    {
                                        internalFlag = true;
                                        rb.IsChecked = true;
                                        internalFlag = false;
                                    }
                                    SetAutomationProperties(rb, true);
                                }
                                else
                                {
                                    // Unchecking raises Unchecked, not Checked, so this does not
                                    // recurse.
                                    rb.IsChecked = false;
                                    SetAutomationProperties(rb, false);
                                }
                            }
                        }
                    }
                }
            }
           
            if (selectionChangedDelegate != null)
			{
                selectionChangedDelegate(item);
            }
        }
        #endregion Eventhandlers

        /// <summary>
        /// return the current selected rbtn as a string
        /// </summary>
        /// <returns> string containing selected rbtn value</returns>
        public string CurrentSelected()
        {
            // Every row grid is searched, as SelectEx walks them. No selection returns null.
            foreach (Grid g in this.gridHzListControl.Children.OfType<Grid>())
            {
                foreach (object objC in g.Children)
                {
                    RadioButton rb = objC as RadioButton;
                    if (rb != null && rb.IsChecked == true)
                    {
                        return rb.Content.ToString();
                    }
                }
            }

            return null;
        }

        #region SubTabOption Related
        /// <summary>
        /// Make this object as SubTabOption
        /// </summary>
        public void MakeItSubTabOptions()
        {
            ResizeToColumnWidth();
        }

        /// <summary>
        /// Remove label, unwanted column definitions and make rbs span across two rows.
        /// </summary>
        public void ResizeToColumnWidth()
        {
            // This removes the first child, labelAndHelpControl, and the Auto column. Call it at
            // most once: a second call would remove gridFirstRow and then throw on the missing
            // column.
            gridHzListControl.Children.RemoveAt(0);
            Grid.SetRow(gridFirstRow, 0);
            // Spanning rows 0 and 1 lets the first item row take the space the label used.
            Grid.SetRowSpan(gridFirstRow, 2);
            mainGrid.ColumnDefinitions.RemoveAt(1);
        }
        #endregion
    }
}
