/*
 * A WPF title bar control that shows the page title, an optional drop-down menu of page options, a
 * home icon and a back arrow, and lets the user drag, restore or maximize the window from the bar.
 * AddMenu builds the menu items from a list of titles and stores a callback; MenuItemClick passes
 * each item's index to that callback and raises a bubbling MenuSelectionChanged routed event.
 * HeaderLoaded reads IsPlainHeader and IsBackArrowCollapsed to lay out the rows, so those
 * properties must be set before the control loads, and IsMenuPresent must be set before AddMenu is
 * called. TitleBarMouseDown, TitleBarMouseMove and TitleBarMouseDoubleClick share a click count
 * and its timestamp to tell a drag from a double click. For the ar-SA and he-IL UI cultures the
 * constructor switches the layout to right-to-left and mirrors the images.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PelroMex.Common.Delegates;
using MenuItem = System.Windows.Controls.MenuItem;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for Header.xaml
    /// </summary>
    public partial class Header
    {
        #region Private Member

        #region Private Fields
        /// <summary>
        /// Time of the last assignment to TitleBarClickCount; TitleBarMouseDown compares it against
        /// a 500 ms window to decide whether a second press is a double click.
        /// </summary>
        private DateTime _lastTitleBarClickCountSetTime = default(DateTime);
        private int _titleBarClickCount = 0;
        /// <summary>
        /// Callback stored by AddMenu and called by MenuItemClick with the chosen item's index; a
        /// true result lets the header show that item's text as the current selection.
        /// </summary>
        private MenuItemClickDelegate _menuSelectionchanged = null;
        #endregion

        #region Properties

        /// <summary>
        /// Collection of the Menu Options
        /// </summary>
        public ObservableCollection<MenuItem> MenuOptions { get; set; }

        /// <summary>
        /// Property defining the Title Bar Click count(double click) Increments on each single click but resets if double click was not made in a time range (500 ms)
        /// </summary>
        private int TitleBarClickCount
        {
            get
            {
                return this._titleBarClickCount;
            }

            set
            {
                // Every assignment stamps the time, including the assignment of 1 on a first
                // press, so the next press is measured from that first press.
                this._titleBarClickCount = value;
                this._lastTitleBarClickCountSetTime = DateTime.Now;
            }
        }

        public bool IsMenuPresent
        {
            // Read by AddMenu to decide whether to build and show the menu or hide it.
            get { return (bool)GetValue(IsMenuPresentProperty); }
            set { SetValue(IsMenuPresentProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Show Menu.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsMenuPresentProperty = DependencyProperty.Register("IsMenuPresent", typeof(bool), typeof(Header), new FrameworkPropertyMetadata());

        public Visibility MetroChromeButtonVisibility
        {
            get { return (Visibility)GetValue(MetroChromeButtonVisibilityProperty); }
            set { SetValue(MetroChromeButtonVisibilityProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MetroChromeButtonVisibility.  This enables animation, styling, binding, etc...
        public static DependencyProperty MetroChromeButtonVisibilityProperty = DependencyProperty.Register("MetroChromeButtonVisibility", typeof(Visibility), typeof(Header), new FrameworkPropertyMetadata(MetroChromeButtonVisibilityPropertyChanged));

        public static void MetroChromeButtonVisibilityPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var ins = dependencyObject as Header;
            // Pushes the new value straight onto the MetroChrome element, so the chrome buttons
            // follow this property whether it is set from code, a binding or a style.
            ins.MetroChrome.Visibility = (Visibility)e.NewValue;
            ins.OnPropertyChanged(new DependencyPropertyChangedEventArgs(MetroChromeButtonVisibilityProperty, e.OldValue, e.NewValue));
        }

        public bool IsBackArrowCollapsed
        {
            get { return (bool)GetValue(IsBackArrowCollapsedProperty); }
            set { SetValue(IsBackArrowCollapsedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsBackArrowCollapsed.  This enables animation, styling, binding, etc...
        public static DependencyProperty IsBackArrowCollapsedProperty = DependencyProperty.Register("IsBackArrowCollapsed", typeof(bool), typeof(Header), new FrameworkPropertyMetadata());

        /// <summary>
        /// Whether custom header is required.
        /// </summary>
        public bool IsPlainHeader
        {
            get { return (bool)GetValue(IsPlainHeaderProperty); }
            set { SetValue(IsPlainHeaderProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsPlainHeader.  This enables animation, styling, binding, etc...
        public static DependencyProperty IsPlainHeaderProperty = DependencyProperty.Register("IsPlainHeader", typeof(bool), typeof(Header), new FrameworkPropertyMetadata());

        /// <summary>
        /// DependencyProperty for the index of the selected MenuItem
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedIndex.  This enables animation, styling, binding, etc...
        public static DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(Header), new FrameworkPropertyMetadata());

        /// <summary>
        /// Dependency Property for the Page Title
        /// </summary>
        public string PageTitle
        {
            get { return (string)GetValue(PageTitleProperty); }
            set
            {
                // Bindings and XAML set the value through SetValue and skip this wrapper, which is
                // why PageTitlePropertyChanged also writes the title text; setting a different
                // value here triggers that callback as well.
                var oldValue = GetValue(PageTitleProperty);
                SetValue(PageTitleProperty, value);
                Applicationtitle.Text = value;
                OnPropertyChanged(new DependencyPropertyChangedEventArgs(PageTitleProperty, oldValue, value));
            }
        }
        // Using a DependencyProperty as the backing store for PageTitle.  This enables animation, styling, binding, etc...
        public static DependencyProperty PageTitleProperty = DependencyProperty.Register("PageTitle", typeof(string), typeof(Header), new FrameworkPropertyMetadata(PageTitlePropertyChanged));

        /// <summary>
        /// Call back for PageTitle Dependency property Changed
        /// </summary>
        /// <param name="depObj">Header</param>
        /// <param name="e">description</param>
        public static void PageTitlePropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var header = depObj as Header;
            // Keeps the visible title in step with the property for every route by which it is
            // set.
            header.Applicationtitle.Text = e.NewValue.ToString();
            header.OnPropertyChanged(new DependencyPropertyChangedEventArgs(PageTitleProperty, e.OldValue, e.NewValue));
        }
        #endregion // Properties

        #endregion //Private Member

        #region Dependency Property

        /// <summary>
        /// Routed Event for a MenuItem selection
        /// </summary>
        public static readonly RoutedEvent MenuItemSelectedEvent = EventManager.RegisterRoutedEvent("MenuSelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Header));

        /// <summary>
        /// Event handler for the menu item selection
        /// </summary>
        public event RoutedEventHandler MenuItemSelected
        {
            // The event is registered under the name MenuSelectionChanged and bubbles, so
            // ancestors of the header can handle it; MenuItemClick raises it with the header as
            // Source.
            add { AddHandler(MenuItemSelectedEvent, value); }
            remove { RemoveHandler(MenuItemSelectedEvent, value); }
        }

        /// <summary>
        /// Routed Event for Main Page Click Event
        /// </summary>
        public static readonly RoutedEvent HomePageClickEvent = EventManager.RegisterRoutedEvent("MainPageClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Header));

        /// <summary>
        /// Event handler for Main Page Click Event
        /// </summary>
        public event RoutedEventHandler HomePageClick
        {
            // Raised by MainPageClickHandler when the home icon is clicked; it bubbles up from the
            // header.
            add { AddHandler(HomePageClickEvent, value); }
            remove { RemoveHandler(HomePageClickEvent, value); }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Header" /> class.
        /// </summary>
        public Header()
        {
            // Must run first, because every named element used below is created by it.
            InitializeComponent();
            this.MenuOptions = new ObservableCollection<MenuItem>();
            // Right-to-left layout is chosen only for these two culture names; any other culture
            // gets the left-to-right branch.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ar-SA" || System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
            {
                this.FlowDirection = FlowDirection.RightToLeft;
                this.Applicationtitle.FlowDirection = FlowDirection.RightToLeft;
                this.TitleMenu.FlowDirection = FlowDirection.RightToLeft;
                this.TitleMenuItem.FlowDirection = FlowDirection.RightToLeft;

                // A ScaleX of -1 around the centre point (0.5, 0.5) flips each image horizontally
                // in place; the same transform instance is shared by both images.
                this.Header_Image.RenderTransformOrigin = new Point(0.5, 0.5);
                ScaleTransform flipTrans = new ScaleTransform();
                flipTrans.ScaleX = -1;
                this.Header_Image.RenderTransform = flipTrans;
                this.imgbackArrow.RenderTransformOrigin = new Point(0.5, 0.5);
                this.imgbackArrow.RenderTransform = flipTrans;
            }
            else
            {
                this.FlowDirection = FlowDirection.LeftToRight;
                this.Applicationtitle.FlowDirection = FlowDirection.LeftToRight;
                this.TitleMenu.FlowDirection = FlowDirection.LeftToRight;
                this.TitleMenuItem.FlowDirection = FlowDirection.LeftToRight;
                this.imgbackArrow.FlowDirection = FlowDirection.LeftToRight;
            }
        }
        #region Event Handler

        /// <summary>
        /// Event triggered when the header is loaded
        /// </summary>
        private void HeaderLoaded(object sender, RoutedEventArgs e)
        {

            // A plain header has no menu row: row 1 gets zero height and row 0 takes all of it,
            // with a larger title, no back arrow and the menu removed from Tab order.
            if (this.IsPlainHeader)
            {
                this.TitleGrid.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);
                this.TitleGrid.RowDefinitions[0].Height = new GridLength(3, GridUnitType.Star);
                this.Applicationtitle.FontSize = 30;
                this.Applicationtitle.Text = PageTitle;
                this.Back_Arrow.Visibility = Visibility.Collapsed;
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ar-SA" || System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
                {
                    // In right-to-left layout this gives the title a 10 unit gap from the right
                    // edge.
                    this.Applicationtitle.Margin = new Thickness() { Right = 10 };
                }
                this.TitleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                this.TitleMenuItem.SetValue(KeyboardNavigation.IsTabStopProperty, false);
           }
            else
            {
                // Two-row layout with a 1:2 split; for example a 60 unit high grid gives 20 units
                // to the title row and 40 to the menu row.
                this.TitleGrid.RowDefinitions[1].Height = new GridLength(2, GridUnitType.Star);
                this.TitleGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                this.Applicationtitle.FontSize = 20;
                this.Applicationtitle.Text = PageTitle;
                // The back arrow shows unless IsBackArrowCollapsed is true.
                this.Back_Arrow.Visibility = IsBackArrowCollapsed == false ? Visibility.Visible : Visibility.Collapsed;
                // When AddMenu ran before loading, the first menu entry's text is shown as the
                // current selection.
                if (this.TitleMenuItem.Items.Count > 0)
                {
                    this.TitleBlock.Text = this.TitleMenuItem.Items.OfType<System.Windows.Controls.MenuItem>().First().Header.ToString();
                }
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Adds the menu.
        /// </summary>
        /// <param name="menuOptionTitles">The menu option titles.</param>
        /// <param name="pageName">Name of the page.</param>
        /// <param name="menuOptionSelected">The menu option selected.</param>
        public void AddMenu(ObservableCollection<string> menuOptionTitles, string pageName, MenuItemClickDelegate menuOptionSelected)
        {
            // A null list returns at once, leaving any earlier menu items and callback in place.
            if (menuOptionTitles == null)
            {
                return;
            }

            // When no menu is wanted, the block and menu are made Hidden rather than Collapsed, so
            // they keep their layout space.
            if (this.IsMenuPresent)
            {
                this.TitleBlock.Visibility = Visibility.Visible;
                this.TitleMenu.Visibility = Visibility.Visible;
                // Clears earlier entries, so each call replaces the whole menu.
                this.TitleMenuItem.Items.Clear();
                this.TitleMenuItem.Header = pageName;

                for (int index = 0; index < menuOptionTitles.Count; index++)
                {
                    // The Tag holds the item's position in the list; MenuItemClick casts it back
                    // to int and hands it to the callback.
                    var menuItem = new System.Windows.Controls.MenuItem { Header = menuOptionTitles[index], Tag = index, Foreground = System.Windows.Media.Brushes.White };
                    this.TitleMenuItem.Items.Add(menuItem);
                    var menuItemFilteredHeader = menuOptionTitles[index];
                    // Spaces become underscores in the automation id, so a title "Open File" gets
                    // the id "MenuItem_Open_File".
                    menuItemFilteredHeader = menuItemFilteredHeader.Replace(" ", "_");
                    System.Windows.Automation.AutomationProperties.SetAutomationId(menuItem, "MenuItem_" + menuItemFilteredHeader);
                }

                // An empty list leaves nothing to choose, so the menu is taken out of Tab order
                // and the selection text below becomes empty.
                if (menuOptionTitles.Count == 0)
                {
                    this.TitleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                    this.TitleMenuItem.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                }

                this.TitleBlock.Text = menuOptionTitles.Count > 0 ? menuOptionTitles[0] : string.Empty;
                // The callback is kept only when the menu is present; in the other branch the old
                // callback stays.
                this._menuSelectionchanged = menuOptionSelected;
            }
            else
            {
                this.TitleBlock.Visibility = Visibility.Hidden;
                this.TitleMenu.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region Menu item Event Handler

        /// <summary>
        /// Event triggered when any menu item is selected
        /// </summary>
        private void MenuItemClick(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.MenuItem;

            if (button != null)
            {
                // SelectedIndex is updated before the callback runs, whether or not the callback
                // accepts the choice.
                this.SelectedIndex = (int)button.Tag;
                if (this._menuSelectionchanged != null)
                {
                    // Only when the callback returns true does the displayed selection change to
                    // the clicked item's text; with no callback it stays as it was.
                    if (this._menuSelectionchanged((int)button.Tag))
                    {
                        this.TitleBlock.Text = button.Header.ToString();
                    }
                }
            }

            // The routed event is raised even when the sender is not a MenuItem, and marking the
            // original click handled stops it from bubbling further.
            RoutedEventArgs args = new RoutedEventArgs(MenuItemSelectedEvent);
            args.Source = this;
            this.RaiseEvent(args);
            e.Handled = true;
        }
        #endregion Event Handler

        #region Main Page Icon Click Handler
        /// <summary>
        /// Main Page Icon click Event Handler
        /// </summary>
        private void MainPageClickHandler(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(HomePageClickEvent);
            args.Source = this;
            this.RaiseEvent(args);
            // Moves logical focus in the main window to the window itself, so focus does not stay
            // on the home icon after navigation.
            FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
            e.Handled = true;
        }
        #endregion

        #region Title Bar Mouse Handler

        /// <summary>
        /// Method called when a double mouse is occurs on the Menu Bar
        /// </summary>
        /// <param name="e">RoutedEventArgs parameters</param>
        private void TitleBarMouseDoubleClick(RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);

            if (window != null)
            {
                // Toggles between maximized and normal; any other state, such as minimized,
                // becomes maximized.
                window.WindowState = WindowState.Maximized == window.WindowState ? WindowState.Normal : WindowState.Maximized;
            }

            // Marks the mouse event handled so parents do not also act on the press.
            e.Handled = true;
        }

        /// <summary>
        /// Method called when mouse left button down occurs on the Menu Bar
        /// </summary>
        private void TitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            var window = Window.GetWindow(this);

            //Counting the number of clicks.
            if (e.ClickCount == 1)
            {
                // A first press sets the count to 1 and, through the setter, records the time.
                this.TitleBarClickCount = 1;
            }

            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                // A second left press counts as a double click only within 500 ms of the last
                // stamp; a first press at 0 ms and a second at 350 ms give 2 and toggle the
                // window, while a second press at 600 ms gives 1 and is treated as a new single
                // press. Other ClickCount values leave the stored count as it was.
                this.TitleBarClickCount = (DateTime.Now - this._lastTitleBarClickCountSetTime <= TimeSpan.FromMilliseconds(500)) ? 2 : 1;
            }
            if (this.TitleBarClickCount > 1)
            {
                this.TitleBarMouseDoubleClick(e);
                return;
            }

            if (this.TitleBarClickCount == 1)
            {
                if (window.WindowState == WindowState.Maximized)
                {
                    // On a maximized window the drag is deferred: the window is restored only once
                    // the mouse moves, so a plain click or double click does not un-maximize it.
                    this.MouseMove += new MouseEventHandler(TitleBarMouseMove);
                }

                // Avoid conflict between double-click against snap-to-corner and restore
                // Hence snap only when the window state is not maximized.
                else if ((WindowState.Maximized != window.WindowState) &&
                    (e.RightButton != MouseButtonState.Pressed) &&
                    (e.MiddleButton != MouseButtonState.Pressed) &&
                    (e.LeftButton == MouseButtonState.Pressed))
                {
                    // DragMove works only while the left button is down, which is why the button
                    // checks above are needed; it returns when the button is released.
                    window.DragMove();
                }
            }
        }

        /// <summary>
        /// Method called when the mouse moves over the Menu Bar
        /// </summary>
        private void TitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // Unsubscribes first, so this handler runs once per press; the new delegate has the
            // same target and method, so it removes the one added in TitleBarMouseDown.
            this.MouseMove -= new MouseEventHandler(TitleBarMouseMove);

            var window = Window.GetWindow(this);

            var centerOfWindow = true;
            // The header's width while still maximized, captured before restoring, is the base for
            // the cursor ratio below.
            var preMaxWindowWidth = this.ActualWidth;
            var mouseDownPosition = e.GetPosition(null);

            if (e.RightButton != MouseButtonState.Pressed &&
                e.MiddleButton != MouseButtonState.Pressed &&
                e.LeftButton == MouseButtonState.Pressed &&
                window.WindowState == WindowState.Maximized)
            {
                window.WindowState = WindowState.Normal;
                var restoredWidth = this.ActualWidth;
                var mousePositionX = mouseDownPosition.X;

                // The cursor's horizontal position as a fraction of the maximized width; it
                // decides whether the restored window is anchored right, left or centred under the
                // cursor.
                var relativeCursorPositionFromMaxedWindow = mousePositionX / preMaxWindowWidth;
                var temporaryLeft = mousePositionX;

                // Near the right edge the cursor keeps its distance from the window's right edge:
                // with width 1920, X 1600 and a restored width of 800, diffWidth is 320 and Left
                // becomes 1600 - 480 = 1120, so centring is skipped.
                if (relativeCursorPositionFromMaxedWindow > 0.7)
                {
                    var diffWidth = preMaxWindowWidth - mousePositionX;
                    temporaryLeft = mouseDownPosition.X - (restoredWidth - diffWidth);
                    centerOfWindow = temporaryLeft >= mouseDownPosition.X;
                }
                else if (relativeCursorPositionFromMaxedWindow < 0.3)
                {
                    // Near the left edge the window is pinned at Left 0; with X 200 and a restored
                    // width of 800, 0 + 800 is not <= 200, so centring is skipped.
                    temporaryLeft = 0;
                    centerOfWindow = temporaryLeft + restoredWidth <= mouseDownPosition.X;
                }

                if (centerOfWindow)
                {
                    // Otherwise the cursor keeps the same fraction across the restored window:
                    // with X 960 over 1920 (0.5) and a restored width of 800, Left becomes 960 -
                    // 400 = 560.
                    temporaryLeft = mouseDownPosition.X - (relativeCursorPositionFromMaxedWindow * restoredWidth);
                }

                window.Left = temporaryLeft;
                // The restored window is placed at the top of the screen, and DragMove continues
                // the drag from there.
                window.Top = 0;
                window.DragMove();
            }
        }

        /// <summary>
        /// key down event on the menu option
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event argument to identify the key.</param>
        private void MenuItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape closes the submenu, clears focus inside the header's focus scope and
                // hands logical focus back to the main window.
                this.TitleMenuItem.IsSubmenuOpen = false;
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
                FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
                e.Handled = true;
            }
            else if (e.Key == Key.System)
            {
                // For a system key such as Alt, an open submenu stays open; otherwise the main
                // window's focused element is cleared. Either way the key is marked handled so it
                // does not route further.
                if (this.TitleMenuItem.IsSubmenuOpen)
                {
                    this.TitleMenuItem.IsSubmenuOpen = true;
                    e.Handled = true;
                }
                else
                {
                    FocusManager.SetFocusedElement(Application.Current.MainWindow, null);
                    e.Handled = true;
                }
            }
        }
        #endregion
    }
}
