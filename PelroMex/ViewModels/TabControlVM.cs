/*
 * View model for a top-level tab. It holds a label, a selection state, two visibilities derived
 * from that state, a text brush and a click callback. Setting IsCurrentlySelected makes the brush
 * black when selected and blue otherwise, and raises notifications for ShowGrayLine and ShowImage.
 * TabClickCommand passes the label to TabClicked. If no callback is given, or a null one is
 * passed, TabClicked falls back to TabSelected, which shows a message box.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq.Expressions;
using PelroMex.Common;
using PelroMex.Common.Delegates;

namespace PelroMex.ViewModels
{
    public class TabControlVM : BaseViewModel
    {
        public TabControlVM(string label, Boolean isCurrentlySelected, MouseClickDelegate TabChanged)
        {
            this.Label = label;
            this.IsCurrentlySelected = isCurrentlySelected;
            this.TabClicked = TabChanged;
            // A null argument is replaced with TabSelected, so TabMouseDown always has a callback
            // after this constructor.
            if (TabClicked == null)
            {
                TabClicked = TabSelected;
            }
        }

        public TabControlVM(string label, Boolean isCurrentlySelected)
        {
            this.Label = label;
            this.IsCurrentlySelected = isCurrentlySelected;
            this.TabClicked = TabSelected;
        }

        /// <summary>
        /// Leaves TabClicked, Label and TextColor null, and IsCurrentlySelected false.
        /// </summary>
        public TabControlVM()
        {
        }

        public String Label
        {
            get { return this.label; }
            set { this.label = value; this.NotifyPropertyChanged("Label"); }
        }

        /// <summary>
        /// This is always the inverse of ShowImage. Both are computed on read and are announced by
        /// the IsCurrentlySelected setter.
        /// </summary>
        public Visibility ShowGrayLine
        {
            get
            {
                if (this.IsCurrentlySelected) return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public Visibility ShowImage
        {
            get
            {
                if (this.IsCurrentlySelected) return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Boolean IsCurrentlySelected
        {
            get { return this.isCurrentlySelected; }
            set
            {
                this.isCurrentlySelected = value;
                // The TextColor setter raises its own notification.
                this.TextColor = this.isCurrentlySelected ? Brushes.Black : Brushes.Blue;
                this.NotifyPropertyChanged("ShowGrayLine");
                this.NotifyPropertyChanged("ShowImage");
            }
        }

        /// <summary>
        /// Registered under the name "TabSelected" with PelroMex.UserControls.TabControl as owner.
        /// </summary>
        public static readonly RoutedEvent TabClickEvent =
          EventManager.RegisterRoutedEvent("TabSelected", RoutingStrategy.Bubble,
          typeof(RoutedEventHandler), typeof(PelroMex.UserControls.TabControl));

        /// <summary>
        /// A new RelayCommand is created on every read, and its action ignores the command
        /// parameter.
        /// </summary>
        public ICommand TabClickCommand
        {
            get { return new RelayCommand(parameters => TabMouseDown(), null); }
        }

        private string label;
        private bool isCurrentlySelected;
        public MouseClickDelegate TabClicked;

        private SolidColorBrush textColor;
        public SolidColorBrush TextColor
        {
            get { return this.textColor; }
            set { this.textColor = value; this.NotifyPropertyChanged("TextColor"); }
        }

        private void TabMouseDown()
        {
            // The backing field is passed, which holds the same value as Label.
            this.TabClicked(this.label);
        }

        public void TabSelected(string Selected)
        {
            // The label is appended with no separator. For example, "Home" gives "There has been
            // an eventHome".
            MessageBox.Show("There has been an event" + Selected);
        }
    }
}
