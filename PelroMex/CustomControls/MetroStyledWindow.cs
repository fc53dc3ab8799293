/*
 * Provides a templated WPF window with an inheritable HeaderTitle attached property, plus keyboard
 * and mouse handling that is wired up when the template is applied. The static constructor
 * registers the property with an empty-string default. It also points the default style key at
 * this type, so the window's look comes from a style keyed by the type. OnApplyTemplate hooks
 * KeyDown and MouseDown. Escape or Alt+F4 closes the window, other system keys clear focus in the
 * application's main window, and any mouse press focuses the main window itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelroMex.CustomControls
{
    [TemplatePart(Name = TitleBar, Type = typeof(UIElement))]
    public class MetroStyledWindow : Window
    {
        //Below are used for dynamic resource bindings
        public static readonly DependencyProperty HeaderTitleProperty;

        //To prevent copy-paste errors
        private const string TitleBar = "ITitleBar";

        static MetroStyledWindow()
        {
            // Inherits lets descendant elements read the same HeaderTitle through GetHeaderTitle
            // without setting it themselves.
            HeaderTitleProperty = DependencyProperty.RegisterAttached("HeaderTitle", typeof(string), typeof(MetroStyledWindow), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.Inherits));

            // Without this override the window would use the plain Window style rather than one
            // keyed by MetroStyledWindow.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetroStyledWindow), new FrameworkPropertyMetadata(typeof(MetroStyledWindow)));
        }

        public string HeaderTitle
        {
            get { return GetHeaderTitle(this); }
            set { SetHeaderTitle(this, value); }
        }

        public static string GetHeaderTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(HeaderTitleProperty);
        }

        public static void SetHeaderTitle(DependencyObject obj, string value)
        {
            obj.SetValue(HeaderTitleProperty, value);
        }

        public override void OnApplyTemplate()
        {
            // Trap the Escape key and handle it using the Window_PreviewKeyDown infrastructure
            this.KeyDown += WindowPreviewKeyDown;
            this.MouseDown += OnMouseDown;

            base.OnApplyTemplate();
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Focus goes to the application's main window, which is not necessarily this window.
            FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
        }
        void WindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Exit program on Escape or Alt + F4
            if (e.Key == Key.Escape || (e.Key == Key.System && e.SystemKey == Key.F4))
            {
                this.Close();
                return;
            }
            // Any other key reported as Key.System clears the main window's focused element and is
            // marked handled, so later handlers on the route skip it.
            if (e.Key == Key.System)
            {
                FocusManager.SetFocusedElement(Application.Current.MainWindow, null);
                e.Handled = true;
            }
        }
    }
}
