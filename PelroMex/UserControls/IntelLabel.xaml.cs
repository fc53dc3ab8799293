/*
 * A label control whose help button raises ToolTipClicked to any subscribers and then clears
 * keyboard focus. The constructor turns the help button right-to-left when the UI culture is
 * ar-SA.
 */
using PelroMex.Common;
using PelroMex.Common.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PelroMex.ViewModels;
using System.ComponentModel;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for IntelLabel.xaml
    /// </summary>
    public partial class IntelLabel : UserControl, IClickable
    {
        #region etc

        public event RoutedEventHandler ToolTipClicked;

        #endregion


        private void HelpButtonClicked(object sender, RoutedEventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (ToolTipClicked != null)
            {
                ToolTipClicked(this, e);
            }
			// Setting a null focused element in the focus scope leaves the help button without
			// logical focus after the click.
			FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null); //not focused
        }

        #region Constructor -Initialize Component

        ///<summary>
        /// Intel label constructor
        ///</summary>
        public IntelLabel()
        {
            InitializeComponent();


            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ar-SA")
                HelpBtn.FlowDirection = FlowDirection.RightToLeft;

        }


        #endregion
    }
}
