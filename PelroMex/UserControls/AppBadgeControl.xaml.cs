/*
 * Shows a badge image next to a text block. The constructor loads a default image from a relative
 * path and sets placeholder text. The two setters replace the text, and optionally the image, and
 * set the layout direction. The direction is right-to-left when the current thread's UI culture is
 * exactly "ar-SA" or "he-IL", and left-to-right otherwise.
 */
namespace PelroMex.UserControls
{
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for AppBadgeControl.xaml
    /// </summary>
    public partial class AppHugBadgeControl : UserControl
    {
        public AppHugBadgeControl()
        {
            this.InitializeComponent();
            // BitmapImage only accepts UriSource between BeginInit and EndInit, and the image is
            // loaded when EndInit runs.
            var bmp = new BitmapImage();
            bmp.BeginInit();
            bmp.UriSource = new Uri(@"..\Images\AppBadge.png", UriKind.RelativeOrAbsolute);
            bmp.EndInit();
            this.ImgAppBadge.Source = bmp;
            this.tBlock.Text = "Application Badge Description";
        }

        public void SetAppHugBadgeDescription(string description)
        {
            // The check compares full culture names, so "ar-EG" or a neutral "he" culture keeps
            // left-to-right.
            if (Thread.CurrentThread.CurrentUICulture.Name == "ar-SA"
                || Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
            {
                // The direction is set on the control and then set again on the grid and the text
                // block, so a local value on either element is overwritten too.
                this.FlowDirection = FlowDirection.RightToLeft;
                AppBadgeGrid.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                tBlock.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            }
            else
            {
                this.FlowDirection = FlowDirection.LeftToRight;
                AppBadgeGrid.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                tBlock.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            }
            this.tBlock.Text = description;
        }

        public void SetAppHugBadgeAndDescription(BitmapImage appBadgeImage, string description)
        {
            // The image is replaced before the direction check, so a null argument clears the
            // badge image.
            this.ImgAppBadge.Source = appBadgeImage;
            if (Thread.CurrentThread.CurrentUICulture.Name == "ar-SA" 
                || Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
            {
                this.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                AppBadgeGrid.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                tBlock.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            }
            else
            {
                this.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                AppBadgeGrid.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                tBlock.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            }
            this.tBlock.Text = description;
        }
    }
}
