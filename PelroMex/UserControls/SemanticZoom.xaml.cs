/*
 * Builds a fixed set of vertical columns in semanticZoomPanel, one per main page title, each
 * headed by a 100-high tile followed by 80-high tiles for the sub-page titles. _subPages holds a
 * single list, so every column gets the same four sub-page tiles, giving 4 columns of 5 tiles. The
 * constructor runs InitNavigation. A later call recreates the lists but adds a second set of
 * columns after the existing ones.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PelroMex.UserControls
{
    public partial class SemanticZoom : UserControl
    {
        private List<List<string>> _subPages;

        /// <summary>
        /// Assigning this after construction changes no tiles; only InitNavigation builds them, and
        /// it replaces the list with its own.
        /// </summary>
        public List<List<string>> SubPages
        {
            get { return _subPages; }
            set { _subPages = value; }
        }
        private List<string> _mainPages;

        public List<string> MainPages
        {
            get { return _mainPages; }
            set { _mainPages = value; }
        }

        /// <summary>
        /// Holds the created columns in the order they were added to semanticZoomPanel.
        /// </summary>
        private List<WrapPanel> _optionsPanelList;

        public SemanticZoom()
        {
            InitializeComponent();
            InitNavigation();
        }

        public void InitNavigation()
        {
            _optionsPanelList = new List<WrapPanel>();

            _mainPages = new List<string>();
            _subPages = new List<List<string>>();

            _mainPages.Add("Display");
            _mainPages.Add("3D");
            _mainPages.Add("Media");
            _mainPages.Add("Power");
            
            List<string> list = new List<string> { "Display", 
                "Multiple Display", 
                "Custom Settings", 
                "MCCS" };

            _subPages.Add(list);

            foreach (string item in _mainPages)
            {
                WrapPanel optionsPanel = new WrapPanel { Orientation = Orientation.Vertical,
                    Margin = new Thickness(2)
                };

                SematicZoomTile tile = new SematicZoomTile
                {
                    Height = 100,
                    Margin = new Thickness(5),
                    TextOnTile = { Text = item }
                };

                optionsPanel.Children.Add(tile);

                // Each main column receives the tiles of every sub-page list, not one list matched
                // to its main page.
                foreach (List<string> subPageTitles in _subPages)
                {
                    for (int j = 0; j < subPageTitles.Count; j++)
                    {
                        SematicZoomTile subPageTile = new SematicZoomTile
                        {
                            Height = 80,
                            Margin = new Thickness(5),
                            TextOnTile = {Text = subPageTitles[j]}
                        };

                        optionsPanel.Children.Add(subPageTile);
                    }
                }

                _optionsPanelList.Add(optionsPanel);
                semanticZoomPanel.Children.Add(optionsPanel);
            }
        }
    }
}
