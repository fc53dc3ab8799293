/*
 * Tile whose layout comes from its XAML; SemanticZoom sets its Height, Margin and TextOnTile text.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;


namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for SematicZoomTile.xaml
    /// </summary>
    public partial class SematicZoomTile : UserControl
    {
        public SematicZoomTile()
        {
            InitializeComponent();
        }
    }
}
