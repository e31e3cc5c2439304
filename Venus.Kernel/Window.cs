using System;

namespace Venus.Kernel
{
	/// <summary>
	/// A host window, known by its window handle.
	/// </summary>
	public class Window
	{
		private IntPtr	_Hwnd;

		public Window(IntPtr Hwnd)
		{
			_Hwnd	=	Hwnd;
		}

		#region	public property
		public	IntPtr	Hwnd
		{
			get	{	return	_Hwnd;	}
		}
		#endregion
	}
}
