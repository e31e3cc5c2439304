/*
 * Holds the descriptive data for one accessible element: a host Window plus a caption, a role name
 * and a class name. It exposes that data through the Accessibility IAccessible interface. The
 * constructor copies its four arguments into private fields, and four read/write properties get
 * and set those same fields. A value set either way is therefore seen by both. Of the interface
 * members, only accChildCount returns a value; every other one throws when called.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Accessibility;

namespace Venus.Kernel
{
	/// <summary>
	/// A caller holding this object as IAccessible reaches only the interface region's members, not
	/// the Name, Role, ClassName or HostWindow properties.
	/// </summary>
	public class AccObject : IAccessible
	{
		/// <summary>
		/// Set by the four-argument constructor or the HostWindow property; stays null after the
		/// parameterless constructor until assigned.
		/// </summary>
		private Window	_HostWindow;
		private string	_Name;
		private string	_Role;
		private string	_Class;

		/// <summary>
		/// Leaves all four fields null, so the properties return null until they are set.
		/// </summary>
		public AccObject()
		{
		}

		/// <summary>
		/// HostWindow must not be null: its Hwnd is read after the fields are assigned, so a null
		/// argument throws NullReferenceException and no object is returned.
		/// </summary>
		public AccObject(Window HostWindow , string Caption , string RoleName , string Class)
		{
			_HostWindow	=	HostWindow;
			_Name		=	Caption;
			_Role		=	RoleName;
			_Class		=	Class;
			IntPtr	hWnd	=	HostWindow.Hwnd;
		}
        #region IAccessible Members

        /// <summary>
        /// Returns a fixed 5 regardless of the fields or the host window.
        /// </summary>
        public int accChildCount
        {
            get { return 5; }
        }

        /// <summary>
        /// Throws System.Exception, not NotImplementedException, so a handler must catch Exception
        /// to trap it.
        /// </summary>
        public void accDoDefaultAction(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object accFocus
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public object accHitTest(int xLeft, int yTop)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object accNavigate(int navDir, object varStart)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object accParent
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public void accSelect(int flagsSelect, object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object accSelection
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public object get_accChild(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string get_accDefaultAction(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string get_accDescription(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string get_accHelp(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int get_accHelpTopic(out string pszHelpFile, object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string get_accKeyboardShortcut(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Does not read _Name; callers get the caption through the Name property instead.
        /// </summary>
        public string get_accName(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Does not read _Role; the Role property is the way to get the role name.
        /// </summary>
        public object get_accRole(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object get_accState(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string get_accValue(object varChild)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void set_accName(object varChild, string pszName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void set_accValue(object varChild, string pszValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion


		
		#region	public property
		public	string	Name
		{
			get	{	return	_Name;	}
			set	{	_Name	=	value;	}
		}
		
		public	string	Role
		{
			get	{	return	_Role;	}
			set	{	_Role	=	value;	}
		}
		
		/// <summary>
		/// Backed by _Class, which the constructor fills from its Class parameter.
		/// </summary>
		public	string	ClassName
		{
			get	{	return	_Class;	}
			set	{	_Class	=	value;	}
		}
		
		/// <summary>
		/// Replacing the window here does not re-read its Hwnd; only the constructor reads it,
		/// once.
		/// </summary>
		public	Window	HostWindow
		{
			get	{	return	_HostWindow;	}
			set	{	_HostWindow	=	value;	}
		}
		#endregion
	}
}
