/*
 * Declares a Window subclass whose empty constructor leaves it acting as a plain Window.
 */
using System.Windows;

namespace PelroMex.CustomControls
{
    public class MetroStyledSemanticZoom : Window
    {
        public MetroStyledSemanticZoom()
        {
        }
    }
}
