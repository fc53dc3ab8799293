/*
 * Declares a P/Invoke binding to the user32 InvalidateRect function.
 */
using System;




namespace PelroMex.UserControls
{
	class Win32Api
	{

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, bool bErase);


	}

}
