/*
 * Declares a Button subclass with an empty constructor and no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelroMex.CustomControls
{
    public class MetroSquareButton : Button
    {
        public MetroSquareButton( )
        {
        }     
    }
}
