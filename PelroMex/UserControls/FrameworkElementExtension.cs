using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;



namespace PelroMex.UserControls
{
	public static class FrameworkElementExtension
	{
		/// <summary>
		/// Walks up the visual tree to the nearest Window. It returns null for a null element, for
		/// an element not yet in a window, or when a parent is not a FrameworkElement.
		/// </summary>
		public static Window GetParentWindow(this FrameworkElement f)
		{
			FrameworkElement obj=f;

			while (obj != null)                              // Acesssing grandparent of the Framework element where the messagebox is called- this is to ensure that the container
			{                                                // framwork element must not be a sibling of the IntelMessage control
				if (obj is Window)                           
				{
					return obj as Window;
				}

				obj = VisualTreeHelper.GetParent(obj) as FrameworkElement;  
			}

			return null;
		}
	}
}
