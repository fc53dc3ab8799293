using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PelroMex.Common;
using System.Windows.Threading;
using System.Globalization;
using System.Threading;
using PelroMex.Common.Utils;
using System.ComponentModel;

namespace PelroMex.UserControls
{
    /// <summary>
    /// This is a helper class which provides the actual UI for the IntelMessageBox
    /// The static method ShowDialogMe is provided for the UI creation and returning the result back to the caller.
    /// </summary>
    public partial class IntelMessageBox : Window, INotifyPropertyChanged
    {
        #region constants

        public const int Margin = 2;
        #endregion

        #region private members

        /// <summary>
        /// _timer exists only when this is true and the window has loaded.
        /// </summary>
        private bool _timerOn;
        private DispatcherTimer _timer;
        private int _seconds;
        /// <summary>
        /// Also sets the column span of the text and the countdown label. It stays 0 for None.
        /// </summary>
        private int _nButtons;

        /// <summary>
        /// Returned when the window is closed without a button or the countdown.
        /// </summary>
        private IntelMessageBoxResult _mSelectedOption = IntelMessageBoxResult.None;

        #endregion

        #region public properties

        public IntelMessageBoxButton Button { get; set; }
        /// <summary>
        /// Composite format with {0} for the seconds. For example, "Closing in {0}" with 5 gives
        /// "Closing in 5".
        /// </summary>
        public string SecondCounterFormat;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged so bindings to the counter refresh on each tick.
        /// </summary>
        public int SecondCounter
        {
            get
            {
                return _seconds;
            }
            set
            {
                _seconds = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SecondCounter"));
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates the column definition at the start.
        /// </summary>
        /// <param name="nColumn">The n column.</param>
        public void CreateColumnDefinition(int nColumn)
        {
            // Adds equal star columns. Callers pass n + 2 for n buttons, which leaves an empty
            // column on each side so the buttons sit centred. OKCancel gets 4 columns, with the
            // buttons in 1 and 2.
            for (int i = 0; i < nColumn; i++)
            {
                var col = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                ContentGrid.ColumnDefinitions.Add(col);
            }

        }


        /// <summary>
        /// Dynamically creates the buttons based on custom logic
        /// </summary>
        /// <param name="eh">The EventHandler</param>
        /// <param name="text">The text.</param>
        /// <param name="column">The column.</param>
        /// <param name="isDefault">Represents the default button,this must be done for xaml(isDefault=True)</param>
        private void CreateMessageBoxButton(RoutedEventHandler eh, string text, int column, bool isDefault)
        {

            var newButton = new Button();

            if (isDefault)
            {
                // TryFindResource returns null for a missing key, so the button keeps its default
                // style instead of throwing.
                newButton.Style = (Style)TryFindResource("DefaultFlyoutPushButtonStyle");
                // IsDefault makes Enter press this button, and IntelMessageBoxLoaded gives it
                // focus.
                newButton.IsDefault = true;
            }
            else
            {
                newButton.Style = (Style)TryFindResource("FlyoutPushButtonStyle");
            }

            newButton.Margin = new Thickness(15, 12, 15, 11) ;

			// Only the exact culture names ar-SA and he-IL switch to right-to-left. Other Arabic
			// or Hebrew cultures stay left-to-right.
			if ((Thread.CurrentThread.CurrentUICulture.Name == "ar-SA") || (Thread.CurrentThread.CurrentUICulture.Name == "he-IL"))
			{
				this.FlowDirection = FlowDirection.RightToLeft;
				newButton.FlowDirection = FlowDirection.RightToLeft;
			}
			

            newButton.Content = text;
            newButton.Click += eh;

            // Row 1 is the button row, between the text and the countdown.
            Grid.SetRow(newButton, 1);
            Grid.SetColumn(newButton, column);

            ContentGrid.Children.Add(newButton);

        }


        /// <summary>
        /// Extends the show dialog box capability to the UI as it is required
        /// </summary>
        /// <param name="loc">The loc.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="img">The img.</param>
        /// <param name="button">The button.</param>
        /// <param name="buttontitle">The list of button titles.</param>
        /// <param name="timerOn">Determines if the Timer is required.</param>
        /// <param name="seconds">If timer is on, then the number of seconds the timer will be displayed onscreen.</param>
        /// <param name="inputLabelText">The input label text.</param>
        public void ShowDialog(WindowStartupLocation loc, string messageBoxText, string caption, IntelMessageBoxImage img, IntelMessageBoxButton button, List<string> buttontitle, bool timerOn, int seconds, string inputLabelText)
        {
            // All setup happens before the blocking ShowDialog call at the end. The result is in
            // _mSelectedOption when that call returns.
            Button = button;

            WindowStartupLocation = loc;

            _timerOn = timerOn;

            Title = "  " + caption + "  ";
            MsgBoxTitle.Text = "  " + caption + "  ";

            SecondCounter = seconds;

            SecondCounterFormat = inputLabelText;
            // A null inputLabelText passes this test, and string.Format then throws
            // ArgumentNullException. An empty one gives blank countdown text.
            if (string.Empty != SecondCounterFormat)
            {
                labelSeconds.Content = string.Format(SecondCounterFormat, SecondCounter.ToString(CultureInfo.CurrentCulture));
            }

            if (!_timerOn)
            {
                labelSeconds.Visibility = Visibility.Collapsed;
            }

            // With no buttons the countdown row is dropped. labelSeconds, still set to row 2, is
            // then placed in the last remaining row, which is the empty button row.
            if (IntelMessageBoxButton.None == Button)
            {
                ContentGrid.RowDefinitions.RemoveAt(2);
            }


            // buttontitle must hold at least as many titles as the variant has buttons, in the
            // order used below, or indexing throws.
            switch (Button)
            {
                case IntelMessageBoxButton.Ok:
                    _nButtons = 1;
                    CreateColumnDefinition(_nButtons + 2);
                    CreateMessageBoxButton(BtnOkClick, buttontitle[0], 1, true);
                    break;

                case IntelMessageBoxButton.OKCancel:
                    _nButtons = 2;
                    CreateColumnDefinition(_nButtons + 2);
                    CreateMessageBoxButton(BtnOkClick, buttontitle[0], 1, true);
                    CreateMessageBoxButton(BtnCancelClick, buttontitle[1], 2, false);
                    break;

                case IntelMessageBoxButton.YesNo:
                    _nButtons = 2;
                    CreateColumnDefinition(_nButtons + 2);
                    CreateMessageBoxButton(BtnYesClick, buttontitle[0], 1, true);
                    CreateMessageBoxButton(BtnNoClick, buttontitle[1], 2, false);
                    break;

                case IntelMessageBoxButton.YesNoCancel:
                    _nButtons = 3;
                    CreateColumnDefinition(_nButtons + 2);
                    CreateMessageBoxButton(BtnYesClick, buttontitle[0], 1, true);
                    CreateMessageBoxButton(BtnNoClick, buttontitle[1], 2, false);
                    CreateMessageBoxButton(BtnCancelClick, buttontitle[2], 3, false);
                    break;

                case IntelMessageBoxButton.Yes_No_YesToAll_NoToAll:
                    // The four buttons fill all four columns, with no empty side columns.
                    _nButtons = 4; // This will aid in setting the column spanning of the buttons
                    CreateColumnDefinition(_nButtons);// Create 4 columns for the Yes/No YesToAll/NoToAll buttons
                    CreateMessageBoxButton(BtnYesClick, buttontitle[0], 0, true);
                    CreateMessageBoxButton(BtnNoClick, buttontitle[1], 1, false);
                    CreateMessageBoxButton(BtnYesToAllClick, buttontitle[2], 2, false);
                    CreateMessageBoxButton(BtnNoToAllClick, buttontitle[3], 3, false);
                    break;

                // No columns are added, so the grid keeps its single implicit column.
                case IntelMessageBoxButton.None: // Not handled
                default:
                    break;
            }

			// Text inside the message box should follow the current culture's (language) BiDi display
			tbDesc.Text = messageBoxText;
			if ((Thread.CurrentThread.CurrentUICulture.Name == "ar-SA") || (Thread.CurrentThread.CurrentUICulture.Name == "he-IL"))
			{
				tbDesc.FlowDirection = FlowDirection.RightToLeft;
				tbDesc.TextAlignment = TextAlignment.Center;
				labelSeconds.FlowDirection = FlowDirection.RightToLeft;
				MessageBoxTitleBar.FlowDirection = FlowDirection.RightToLeft;

			}
			else
			{
				tbDesc.FlowDirection = FlowDirection.LeftToRight;
				labelSeconds.FlowDirection = FlowDirection.LeftToRight;
				MessageBoxTitleBar.FlowDirection = FlowDirection.LeftToRight;

			}

            // The text and the countdown span every column. In the four-button case the span of 6
            // exceeds the 4 columns, and Grid limits it to the columns that exist.
            tbDesc.SetValue(Grid.ColumnSpanProperty, _nButtons + 2);
            labelSeconds.SetValue(Grid.ColumnSpanProperty, _nButtons + 2);
            // Blocks until a button, the countdown or some other close ends the dialog.
            ShowDialog();

        }


        /// <summary>
        /// Static implementation for CSS Dialog window return from UI
        /// </summary>
        /// <param name="owner">The FrameworkElement as  reference for the messagebox to maintain owner window  </param>
        /// <param name="loc">The location of the UI.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="img">The img.</param>
        /// <param name="button">The button.</param>
        /// <param name="buttontitle">The list of button titles.</param>
        /// <param name="timerOn">if set to <c>true</c> [timer on].</param>
        /// <param name="seconds">The seconds.</param>
        /// <param name="inputLabelText">The input label text.</param>
        /// <returns>Returns the result of the dialog box return</returns>
        public static IntelMessageBoxResult ShowDialogMe(FrameworkElement owner, WindowStartupLocation loc, string messageBoxText, string caption, IntelMessageBoxImage img, IntelMessageBoxButton button, List<string> buttontitle, bool timerOn, int seconds, string inputLabelText)
        {
            var messageBox = new IntelMessageBox(owner);

            messageBox.ShowDialog(loc, messageBoxText, caption, img, button, buttontitle, timerOn, seconds, inputLabelText);

            // Still None unless a button or the countdown set a result.
            return messageBox._mSelectedOption;
        }



        public IntelMessageBox(FrameworkElement owner)
        { 
            // The owner is looked up through the element's visual tree. A null element, or one not
            // yet in a window, leaves the dialog without an owner.
            Owner= owner.GetParentWindow();

            InitializeComponent();



            // WindowStyle is None, so there is no title bar. Pressing the left button anywhere
            // drags the window.
            MouseLeftButtonDown += (d, e) => DragMove();
            Loaded += IntelMessageBoxLoaded;
            Closing += IntelMessageBoxClosing;

        }


        /// <summary>
        /// Events to the various Buttons of the MessageBox
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The RoutedEventArgs.</param>

        private void BtnOkClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.Ok;
            Close();
        }

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.Cancel;
            Close();
        }

        private void BtnYesClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.Yes;
            Close();
        }

        private void BtnNoClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.No;
            Close();
        }

        private void BtnYesToAllClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.YesToAll;
            Close();
        }

        private void BtnNoToAllClick(object sender, RoutedEventArgs e)
        {
            _mSelectedOption = IntelMessageBoxResult.NoToAll;
            Close();
        }

        /// <summary>
        /// Events to the MessageBox
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs.</param>

        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                // Starting at 3, the label shows 2, 1 and 0 on the first three ticks, and the
                // fourth tick closes with Cancel, about 4 seconds after loading. A start of 0 or
                // less closes on the first tick.
                if (_seconds > 0)
                {
                    SecondCounter--;

                    labelSeconds.Content = string.Format(SecondCounterFormat, SecondCounter.ToString(CultureInfo.CurrentCulture));
                }
                else
                {
                    // Stopped before closing so no further tick runs against the closed window.
                    _timer.Stop();
                    BtnCancelClick(null, null);
                }
            }
            catch (Exception)
            {
            }
        }

        private void IntelMessageBoxClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // _timer is only created when the timer is on, so this guard avoids touching a
                // null timer.
                if (_timerOn)
                {
                    _timer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        private void IntelMessageBoxLoaded(object sender, RoutedEventArgs e)
        {
            // Only the first button is created with IsDefault, so at most one button receives
            // focus.
            var buttons = ContentGrid.Children.OfType<Button>().Where(button => button.IsDefault);
            foreach (Button button in buttons)
            {
                button.Focus();
            }


            if (!_timerOn)
            {
                return;
            }

            labelSeconds.Visibility = Visibility.Visible;
            // Created on load so the countdown starts when the window appears. DispatcherTimer
            // ticks on the UI thread, so the label can be updated directly.
            _timer = new DispatcherTimer();
            _timer.Tick += TimerTick;
            _timer.Interval = new TimeSpan(0, 0, 1);
            _timer.Start();

        }
    }
}
