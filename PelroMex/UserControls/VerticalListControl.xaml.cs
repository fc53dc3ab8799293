/*
 * Builds a vertical list of radio buttons in a grid, optionally under a label row, and reports the
 * chosen item through a MouseDownDelegate callback. Init must run first. It stores the initial
 * selection and callback, creates the CommonViewModel that supplies the label, and then calls
 * UpdateItems, which rebuilds every row. Selection goes through SelectEx whether it comes from a
 * user checking a button or from Select in code. ItemLength sets how many columns each button
 * spans, and CurrentSelected reads the checked button's text back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using PelroMex.Common.Utils;
using PelroMex.ViewModels;
using System.Collections.ObjectModel;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for VerticalListControl.xaml
    /// </summary>
    public partial class VerticalListControl : UserControl
    {
        /// <summary>
        /// Called with the item text after each selection change, whether the user or code made it.
        /// </summary>
        MouseDownDelegate _selectionChangedDelegate;
        CommonViewModel _commonViewModel;
        /// <summary>
        /// Used only when buttons are built, to decide which one starts checked.
        /// </summary>
        string _currentlySelected;
        public ObservableCollection<string> Items;
        /// <summary>
        /// True while SelectEx sets IsChecked itself, so RadioButtonChecked ignores the Checked
        /// event this raises.
        /// </summary>
        bool _internalFlag;

        /// <summary>
        /// Values start at 1 and are used directly as the column span, so SHORT spans one column
        /// and MAX spans four.
        /// </summary>
        public enum ItemSize
        {
            SHORT=1,
            MEDIUM,
            LONG,
            MAX
        }

        private ItemSize itemLength = ItemSize.LONG;

        public ItemSize ItemLength
        {
            get
            {
                return itemLength;
            }
            set
            {
                itemLength = value;
                // Re-spans buttons already in the grid; buttons built later read ItemLength in
                // UpdateItems.
                UpdateItemSize();
            }
        }

        private void UpdateItemSize()
        {
            for (int i = 0; i < gridListControl.Children.Count; i++)
            {
                // An exact type check, so the label control keeps its own span.
                if (gridListControl.Children[i].GetType() == typeof(RadioButton))
                {
                    Grid.SetColumnSpan(gridListControl.Children[i], (int)ItemLength);
                }
            }
        }

        public VerticalListControl()
        {
            InitializeComponent();
        }

        public void Init(string labelName, ObservableCollection<string> listItems, string currentSelected,MouseDownDelegate selectionChanged)
        {
            _currentlySelected = currentSelected;
            _selectionChangedDelegate = selectionChanged;
            // Must be created before UpdateItems, because Title reads the label from this view
            // model.
            _commonViewModel = new CommonViewModel(labelName,listItems, selectionChanged);

            DataContext = _commonViewModel;
            labelAndHelpControl.DataContext = _commonViewModel.IntelLabelHelpViewModel;

            UpdateItems(listItems);
        }

        /// <summary>
        /// To set any non-uniform rowdefinition, but not needed as of now.
        /// So added 'MAX' option.
        /// </summary>
        /// <param name="maxItems"></param>
        public void SetMaxItems(int maxItems)
        {
            // The loop runs count + 1 times: with 3 existing rows and maxItems 5 it adds 3 rows,
            // ending with 6; when maxItems is below the current row count, nothing is added.
            int count = maxItems - gridListControl.RowDefinitions.Count;
            for (int i = 0; i <= count; i++)
            {
                gridListControl.RowDefinitions.Add(new RowDefinition());
            }
        }

        public void UpdateItems(ObservableCollection<string> listItems)
        {
            Items = listItems;
            gridListControl.Children.Clear();
            gridListControl.RowDefinitions.Clear();
            // Row 0, 1.5 star high, holds the label; each item row added later gets the default
            // height of one star.
            gridListControl.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1.5, GridUnitType.Star) });

            gridListControl.Children.Add(labelAndHelpControl);
            Grid.SetRow(labelAndHelpControl, 0);
            int j = 0;

            // With no label text, the label row and control are removed, and j = -1 marks that
            // item rows start at row 0.
            if (Title == null || Title.Equals(String.Empty))
            {
                gridListControl.Children.Clear();
                gridListControl.RowDefinitions.Clear();
                j = -1;
            }

            bool noLabel = false;

            for (int i = j; i < listItems.Count; i++)
            {
                // True only on the first pass when there is no label: i is reset to 0 and noLabel
                // is set, so item i goes in row i instead of i + 1; the break covers an empty
                // list.
                if (i < 0)
                {
                    noLabel = true;
                    i = 0;
                    if (i >= listItems.Count) break;
                }

                var radioButton = new RadioButton() { Focusable = true };
                radioButton.SetValue(Control.IsTabStopProperty, true);

                gridListControl.RowDefinitions.Add(new RowDefinition());
                gridListControl.Children.Add(radioButton);
                Grid.SetColumnSpan(radioButton, (int)ItemLength);

                if (noLabel)
                {
                    Grid.SetRow(radioButton, i);
                }
                else
                {
                    Grid.SetRow(radioButton, i + 1);
                }
                radioButton.Content = listItems[i];
                radioButton.Margin = new Thickness(0, 5, 0, 5);
                radioButton.Style = (Style)FindResource("RadioButtonCheckMarkStyle");
                radioButton.Checked += RadioButtonChecked;
                // The handler is attached first, so checking the initial item here raises Checked,
                // which runs SelectEx and calls the selection callback.
                radioButton.IsChecked = listItems[i].Equals(_currentlySelected);
                SetAutomationProperties(radioButton, radioButton.IsChecked == true);
            }
        }

        private void SetAutomationProperties(RadioButton radioButton, bool isSelected)
        {
            // UI Automation clients read ItemStatus; unselected buttons get an empty status.
            AutomationProperties.SetItemStatus(radioButton, isSelected ? "Selected" : String.Empty);
        }

        /// <summary>
        /// Throws if Init has not run, since _commonViewModel is only created there.
        /// </summary>
        string Title
        {
            get { return _commonViewModel.IntelLabelHelpViewModel.Label; }
            set { _commonViewModel.IntelLabelHelpViewModel.Label = value; }
        }

        /// <summary>
        /// Reached only when a button becomes checked; unchecking does not call this.
        /// </summary>
        void RadioButtonChecked(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (_internalFlag)
            {
                return;
            }
            // Passing true tells SelectEx this button is already checked, so it only updates
            // automation status and unchecks the others.
            if (rb != null) SelectEx(rb.Content.ToString(), true);
        }

        public void Select(string item)
        {
            SelectEx(item, false);
        }

        void SelectEx(string item, bool internalUpdate)
        {
            foreach (var child in gridListControl.Children)
            {
                if (child.GetType() == typeof(RadioButton))
                {
                    var rb = child as RadioButton;
                    if (rb != null)
                    {
                        // string.Equals(object) matches only when the content is a string with the
                        // same text.
                        if (item.Equals(rb.Content))
                        {
                            if (!internalUpdate)
                            {
                                // From Select, the matching button is checked with the flag set,
                                // so its Checked event does not re-enter SelectEx.
                                _internalFlag = true;
                                rb.IsChecked = true;
                                _internalFlag = false;
                            }
                            SetAutomationProperties(rb, true);
                        }
                        else
                        {
                            rb.IsChecked = false;
                            SetAutomationProperties(rb, false);
                        }
                    }
                }
            }
            // The callback runs even when no button matched the item.
            if (_selectionChangedDelegate != null) _selectionChangedDelegate(item);
        }

        public string CurrentSelected()
        {
            // Returns null when no button is checked or when the checked content is not a string.
            return gridListControl.Children
                .Cast<object>()
                .Where(child => child.GetType() == typeof(RadioButton))
                .OfType<RadioButton>()
                .Where(radioButton => radioButton.IsChecked == true)
                .Select(radioButton => radioButton.Content as string)
                .FirstOrDefault();
        }
    }
}
