/*
 * Checks that AccObject keeps the Window and strings given to its constructor, lets each be
 * reassigned, even the window to null, and rejects a null window at construction.
 */
using System;
using Venus.Kernel;
using Xunit;

public class KernelTests
{
	[Fact]
	public void AccObjectPairsWindowWithItsStrings()
	{
		Window	window	=	new Window(new IntPtr(0x1234));
		AccObject	acc	=	new AccObject(window, "Search", "push button", "Button");
		// Same requires the very Window passed in, not a copy.
		Assert.Same(window, acc.HostWindow);
		Assert.Equal(new IntPtr(0x1234), acc.HostWindow.Hwnd);
		Assert.Equal("Search", acc.Name);
		Assert.Equal("push button", acc.Role);
		Assert.Equal("Button", acc.ClassName);
		Assert.Equal(5, acc.accChildCount);

		acc.Name		=	"Go";
		acc.Role		=	"link";
		acc.ClassName	=	"A";
		acc.HostWindow	=	null;
		Assert.Equal(new[] { "Go", "link", "A" }, new[] { acc.Name, acc.Role, acc.ClassName });
		Assert.Null(acc.HostWindow);
	}

	[Fact]
	public void ConstructorNeedsAHostWindow()
	{
		// The expected failure is NullReferenceException, not ArgumentNullException.
		Assert.Throws<NullReferenceException>(() => new AccObject(null, "Search", "push button", "Button"));
	}
}
