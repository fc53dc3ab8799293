/*
 * Shows tiles two to a vertical column inside tilesPanel on TileCanvas, and slides tilesPanel
 * sideways by animating its Canvas.Left. InitTiles rebuilds the Tiles and WrapPanels collections
 * and the panel's children. ResizeTiles, run on every canvas size change, fits each tile to the
 * canvas. Hovering near a canvas edge, or a horizontal drag from DragStart to DragComplete, moves
 * the strip between Left 0 and a negative offset. The slide methods read Tiles[0], so InitTiles
 * must first have produced at least one tile.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Collections.ObjectModel;


namespace PelroMex.UserControls
{
    public partial class IntelTilesContainer : UserControl
    {
        /// <summary>
        /// X position on TileCanvas where a drag began, written by DragStart and compared by
        /// DragComplete.
        /// </summary>
        double _start;
        /// <summary>
        /// X position where a drag ended; it keeps its previous value when the completing event
        /// carries no mouse data.
        /// </summary>
        double _end;
        /// <summary>
        /// Pointer X on TileCanvas, recorded when the pointer enters a tile that has the hover
        /// handler.
        /// </summary>
        double _current;
        public int TileCount { get; set; }
        public int SelectedIndex { get; set; }

        public ObservableCollection<Uri> TileImages { get; set; }

        public IntelTilesContainer()
        {
            InitializeComponent();
            Tiles = new Collection<IntelTile>();
            WrapPanels = new Collection<WrapPanel>();

            TileTitles = new ObservableCollection<string>();
            TileImages = new ObservableCollection<Uri>();
        }
        
        public Collection<WrapPanel> WrapPanels { get; set; }        
        public Collection<IntelTile> Tiles { get; set; }
        public ObservableCollection<string> TileTitles { get; set; }


        /// <summary>
        /// Builds the tiles in columns of two, all using the same default tile image. Each call
        /// clears WrapPanels, Tiles and the stack panel first, so a second call on the same
        /// instance replaces the tiles of the first call.
        /// </summary>
        public bool InitTiles(ObservableCollection<string> tiletitles)
        {
            // Index of the current column; it starts at -1 so that the first even i moves it to 0.
            int j = -1;
            TileCount = 0;
            WrapPanels.Clear();
            Tiles.Clear();
            tilesPanel.Children.Clear();

            for (int i = 0; i < tiletitles.Count; i++)
            {
                TileCount++;
                // Each even index opens a new vertical column, so tile i lands in column i / 2; 5
                // titles give columns of 2, 2 and 1 tiles.
                if (i % 2 == 0)
                {
                    WrapPanels.Add(new WrapPanel());
                    j++;
                    tilesPanel.Children.Add(WrapPanels[j]);
                    WrapPanels[j].Orientation = Orientation.Vertical;
                    WrapPanels[j].Margin = new Thickness(2);
                }

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(@"..\Images\Apphub_Tile.jpg", UriKind.RelativeOrAbsolute);
                image.EndInit();
                IntelTile intelTile = new IntelTile(tiletitles[i], image);
                
                AutomationProperties.SetAutomationId(intelTile, tiletitles[i]);
                // Tag holds the tile's position in tiletitles.
                intelTile.Tag = i;
                Tiles.Add(intelTile);

                WrapPanels[j].Children.Add(Tiles[i]);

                // The hover handler is attached only when there are more than four titles, and
                // then only to indices 0, 1 and 4 onward; with 6 titles, tiles 2 and 3 get none.
                if (((tiletitles.Count > 4) && (i < 2)) || ((tiletitles.Count > 4) && (i > 3)))
                {
                    intelTile.MouseEnter += IntelTileMouseEnter;
                }
            }

            // Returns true in every case, including an empty list, which leaves no tiles and
            // TileCount 0.
            return true;
        }

        /// <summary>
        /// Builds the same layout as the one-argument overload, but tile i takes imagesForTiles[i].
        /// When there are fewer images than titles, the caller's collection is padded with the
        /// default image (5 titles and 3 images: 2 are added), and images beyond the title count
        /// are ignored.
        /// </summary>
        public bool InitTiles(ObservableCollection<string> tiletitles, ObservableCollection<BitmapImage> imagesForTiles)
        {
            if (tiletitles.Count != imagesForTiles.Count)
            {
                if (tiletitles.Count > imagesForTiles.Count)
                {
                    int count = tiletitles.Count - imagesForTiles.Count;
                    for (int index = 0; index < count; ++index)
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri(@"..\Images\Apphub_Tile.jpg", UriKind.RelativeOrAbsolute);
                        image.EndInit();
                        imagesForTiles.Add(image);
                    }
                }
            }

            int j = -1;
            TileCount = 0;
            WrapPanels.Clear();
            Tiles.Clear();
            tilesPanel.Children.Clear();

            for (int i = 0; i < tiletitles.Count; i++)
            {
                TileCount++;
                if (i % 2 == 0)
                {
                    WrapPanels.Add(new WrapPanel());
                    j++;
                    tilesPanel.Children.Add(WrapPanels[j]);
                    WrapPanels[j].Orientation = Orientation.Vertical;
                    WrapPanels[j].Margin = new Thickness(2);
                }

                IntelTile intelTile = new IntelTile(tiletitles[i], imagesForTiles[i]);

                AutomationProperties.SetAutomationId(intelTile, tiletitles[i]);
                intelTile.Tag = i;
                Tiles.Add(intelTile);

                WrapPanels[j].Children.Add(Tiles[i]);

                if (((tiletitles.Count > 4) && (i < 2)) || ((tiletitles.Count > 4) && (i > 3)))
                {
                    intelTile.MouseEnter += IntelTileMouseEnter;
                }
            }

            return true;
        }

        private void IntelTileMouseEnter(object sender, MouseEventArgs e)
        {
            // The position is measured against TileCanvas, the fixed viewport, not against the
            // moving tilesPanel.
            _current = e.GetPosition(TileCanvas).X;

            double width = TileCanvas.ActualWidth;

            // Only the outer fifths of the canvas move the strip: with a width of 500, X above 400
            // slides it left, X below 100 slides it back, and anything between does nothing.
            if (_current > (0.8 * width))
            {
                ButtonRightClick();
            }
            else if (_current < (0.2 * width))
            {
                ButtonClick();
            }
        }

        public void ButtonRightClick()
        {
            var animation = new DoubleAnimationUsingKeyFrames();
            // Target Left is -(half the first tile's width + Tiles.Count / 2 + 10), with integer
            // division on the count: a width of 200 and 6 tiles give -113.
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(-((Tiles[0].ActualWidth / 2) + (Tiles.Count / 2) + 10), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.5)), new KeySpline(.161, .079, .008, 1)));
            // HoldEnd keeps tilesPanel at the target once the half-second run ends, instead of
            // letting it return to its base value.
            animation.FillBehavior = FillBehavior.HoldEnd;
            tilesPanel.BeginAnimation(Canvas.LeftProperty, animation);
            animation.KeyFrames.Clear();
        }

        public void ButtonClick()
        {
            var animation = new DoubleAnimationUsingKeyFrames();
            // Returns the strip to Left 0, its unshifted position, with the same easing and
            // duration.
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.5)), new KeySpline(.161, .079, .008, 1)));
            animation.FillBehavior = FillBehavior.HoldEnd;
            tilesPanel.BeginAnimation(Canvas.LeftProperty, animation);
            animation.KeyFrames.Clear();
        }

        void DragStart(object sender, RoutedEventArgs e)
        {
            var eventArgs = e as MouseEventArgs;
            
            if (eventArgs != null)
            {
                _start = eventArgs.GetPosition(TileCanvas).X; 
            }
            
        }

        void DragComplete(object sender, RoutedEventArgs e)
        {
            var eventArgs = e as MouseEventArgs;
            
            if (eventArgs != null) 
            {
                _end = eventArgs.GetPosition(TileCanvas).X;
            }

            // A leftward drag (start above end, e.g. 300 to 120) shifts the strip left, a
            // rightward drag returns it, and a drag of zero length leaves it where it is.
            if ((_start - _end) > 0)
            {
                ButtonRightClick();
            }
            else if ((_start - _end) < 0)
            {
                ButtonClick();
            }
        }

        private void TileCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeTiles();
        }

        private void ResizeTiles()
        {
            // Skips sizing while the canvas has no height yet. A canvas smaller than the gaps gives
            // tiles of zero size.
            if (Math.Abs(0 - TileCanvas.ActualHeight) < float.Epsilon)
            {
                return;
            }

            for (int j = 0; j < WrapPanels.Count; j++)
            {
                // Each column is made as tall as the canvas so that its two stacked tiles share
                // the full height.
                WrapPanels[j].Height = TileCanvas.ActualHeight;

                for (int i = 0; i < TileCount; i++)
                {
                    var tile = WrapPanels[j].Children[i % 2] as IntelTile;

                    if (tile != null)
                    {
                        // Two tiles split the height less 8, and 2.5 tile widths span the width
                        // less 10: a canvas of 510 by 408 gives 200 by 200 tiles.
                        tile.Height = Math.Max(0, (TileCanvas.ActualHeight - 8) / 2);
                        tile.Width = Math.Max(0, (TileCanvas.ActualWidth - 10) / (2.5));
                    }

                    // After the second tile of a column (odd i), j moves on to the next column.
                    if ((i - 1) % 2 == 0 && i != 0)
                    {
                        j++;
                    }
                }
            }
        }
    }
}
