/*
 * Wraps a styled Button inside a user control that an AppBar hosts. One constructor picks four
 * state images from this control's resources using a prefix chosen by AppBarButtonType. The other
 * takes the images from a caller's list and pads it with a default image up to four. Both store
 * the images in the inner button's resources under the same four keys, restImage, mouseoverImage,
 * pressedImage and disabledImage, while the values differ per button. A click on the inner button
 * is raised again as AppBar.AppBarButtonClickEvent from this control and then clears focus. The
 * parameterless constructor builds an empty control with no inner button.
 */
namespace PelroMex.UserControls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for AppBarButton.xaml
    /// </summary>
    public partial class AppBarButton : UserControl
    {
        /// <summary>
        /// Each value selects a resource-key prefix in the constructor's switch. Restoredefaults
        /// maps to "restore" and Savereport maps to "savereport".
        /// </summary>
        public enum AppBarButtonType
        {
            Apply,
            Cancel,
            Delete,
            Help,
            Rename,
            Save,
            Restoredefaults,
            Savereport,
            Zoom,
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private readonly Button _appbarbutton;

        /// <summary>
        /// Creates no inner button and hooks no click, so the control has nothing to click.
        /// AppBar.AddAppBarButtonAt adds these as blank padding.
        /// </summary>
        public AppBarButton()
        {
            this.InitializeComponent();
        }

        public AppBarButton(string caption, AppBarButtonType type)
        {
            this.InitializeComponent();
            // If "AppBarButtonStyle" is not found, TryFindResource returns null and the button
            // keeps its default style. The caption is used as both Content and Tag.
            this._appbarbutton = new Button
            {
                Content = caption,
                Tag = caption,
                Visibility = Visibility.Visible,
                Style = (Style)this.TryFindResource("AppBarButtonStyle")
            };

            // The outer control also carries the caption in Tag, so a handler that gets this
            // control as e.Source can read the caption.
            this.Tag = caption;
            this._appbarbutton.Click += this.AppBarButtonClick;
            // The automation id replaces only spaces. For example, "Save report" becomes
            // "AppBarButton_Save_report". A null caption throws at Replace.
            string name = caption;
            name = name.Replace(" ", "_");
            AutomationProperties.SetAutomationId(this._appbarbutton, "AppBarButton_" + name);
            // The ResourceDictionary indexer returns null for a missing key, so a missing image is
            // stored as null rather than failing. Add would throw on a duplicate key, but the
            // Button is new, so none of the four keys exist yet.
            switch (type)
            {
                case AppBarButtonType.Apply:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["applyrestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["applymouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["applypressedImage"]);
                        // Source keys end in "disableImage" while the target key is
                        // "disabledImage". Every case follows this pattern.
                        this._appbarbutton.Resources.Add("disabledImage", Resources["applydisableImage"]);
                        break;
                    }

                case AppBarButtonType.Cancel:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["cancelrestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["cancelmouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["cancelpressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["canceldisableImage"]);
                        break;
                    }

                case AppBarButtonType.Delete:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["deleterestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["deletemouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["deletepressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["deletedisableImage"]);
                        break;
                    }

                case AppBarButtonType.Help:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["helprestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["helpmouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["helppressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["helpdisableImage"]);
                        break;
                    }

                case AppBarButtonType.Rename:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["renamerestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["renamemouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["renamepressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["renamedisableImage"]);
                        break;
                    }

                case AppBarButtonType.Restoredefaults:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["restorerestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["restoremouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["restorepressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["restoredisableImage"]);
                        break;
                    }

                case AppBarButtonType.Save:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["saverestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["savemouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["savepressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["savedisableImage"]);
                        break;
                    }

                case AppBarButtonType.Savereport:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["savereportrestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["savereportmouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["savereportpressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["savereportdisableImage"]);
                        break;
                    }

                case AppBarButtonType.Zoom:
                    {
                        this._appbarbutton.Resources.Add("restImage", Resources["zoomrestImage"]);
                        this._appbarbutton.Resources.Add("mouseoverImage", Resources["zoommouseoverImage"]);
                        this._appbarbutton.Resources.Add("pressedImage", Resources["zoompressedImage"]);
                        this._appbarbutton.Resources.Add("disabledImage", Resources["zoomdisableImage"]);
                        break;
                    }

                // This is reached only by an integer cast to AppBarButtonType outside the declared
                // values, and it falls back to the Apply images.
                default:
                    this._appbarbutton.Resources.Add("restImage", Resources["applyrestImage"]);
                    this._appbarbutton.Resources.Add("mouseoverImage", Resources["applymouseoverImage"]);
                    this._appbarbutton.Resources.Add("pressedImage", Resources["applypressedImage"]);
                    this._appbarbutton.Resources.Add("disabledImage", Resources["applydisableImage"]);
                    break;
            }

            // The button is added to the grid only after its four resources are in place.
            this.AppBarButtonGrid.Children.Add(this._appbarbutton);
        }

        /// <summary>
        /// This path sets no automation id.
        /// </summary>
        public AppBarButton(string caption, ObservableCollection<ImageSource> imagesforButton)
        {
            this.InitializeComponent();
            this._appbarbutton = new Button
            {
                Content = caption,
                Tag = caption,
                Visibility = Visibility.Visible,
                Style = (Style)this.TryFindResource("AppBarButtonStyle")
            };

            this.Tag = caption;
            this._appbarbutton.Click += this.AppBarButtonClick;
            // The caller's own collection is padded, so it holds at least four items after the
            // call. For example, 2 images get two copies of "applyrestImage" appended. Items past
            // the fourth are ignored.
            if (imagesforButton.Count < 4)
            {
                int restElems = 4 - imagesforButton.Count;
                for (int i = 0; i < restElems; i++)
                {
                    var img = (ImageSource)Resources["applyrestImage"];
                    imagesforButton.Add(img);
                }
            }

            // The list order is fixed: index 0 is rest, 1 is mouse-over, 2 is pressed and 3 is
            // disabled.
            this._appbarbutton.Resources.Add("restImage", imagesforButton[0]);
            this._appbarbutton.Resources.Add("mouseoverImage", imagesforButton[1]);
            this._appbarbutton.Resources.Add("pressedImage", imagesforButton[2]);
            this._appbarbutton.Resources.Add("disabledImage", imagesforButton[3]);
            this.AppBarButtonGrid.Children.Add(this._appbarbutton);
        }

        private void AppBarButtonClick(object sender, RoutedEventArgs e)
        {
            // Source is set to this control rather than the inner Button, so AppBar handlers
            // receive the AppBarButton that was added to the bar.
            var newEventArgs = new RoutedEventArgs(AppBar.AppBarButtonClickEvent) { Source = this };
            this.RaiseEvent(newEventArgs);
            // Clearing the focused element of the enclosing focus scope keeps the clicked button
            // from holding logical focus after the click.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
        }
    }
}
