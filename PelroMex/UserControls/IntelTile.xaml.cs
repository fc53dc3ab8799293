/*
 * A tile that shows a caption and, with the two-argument constructor, an image. It turns an inner
 * click into a bubbling TileClick routed event and then drops focus. Only that constructor sets
 * flow direction from the UI culture.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace PelroMex.UserControls
{
	/// <summary>
	/// Interaction logic for IntelTile.xaml
	/// </summary>
	public partial class IntelTile : UserControl
	{
		/// <summary>
		/// With bubble routing, ancestors can catch TileClick through AddHandler without a
		/// reference to the tile.
		/// </summary>
		public static readonly RoutedEvent TileClickEvent = EventManager.RegisterRoutedEvent(
			"TileClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IntelTile));

		public IntelTile()
		{
			InitializeComponent();
		}

		public IntelTile(string caption)
		{
			InitializeComponent();

			TextOnTile.Text = caption;
		}

		public IntelTile(string caption, BitmapImage img)
		{
			InitializeComponent();			
			
            // For ar-SA and he-IL the control and caption run right-to-left. IntelTileUC is
            // left-to-right in both branches.
            if ((Thread.CurrentThread.CurrentUICulture.Name == "ar-SA") || (Thread.CurrentThread.CurrentUICulture.Name == "he-IL"))
            {
                FlowDirection = FlowDirection.RightToLeft;
                TextOnTile.FlowDirection = FlowDirection.RightToLeft;
				IntelTileUC.FlowDirection = FlowDirection.LeftToRight;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
                TextOnTile.FlowDirection = FlowDirection.LeftToRight;
				IntelTileUC.FlowDirection = FlowDirection.LeftToRight;
            }

			TextOnTile.Text = caption;
			TileImage.Source = img;
		}

		private void TileClicked(object sender, RoutedEventArgs e)
        {
            // With Source set to this, handlers see the tile and not the inner element that was
            // clicked.
            var args = new RoutedEventArgs(TileClickEvent) { Source = this };

            RaiseEvent(args);
			FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);//not focused
        }

		public event RoutedEventHandler TileClick
		{
			add { AddHandler(TileClickEvent, value); }
			remove { RemoveHandler(TileClickEvent, value); }
		}
	}
}
