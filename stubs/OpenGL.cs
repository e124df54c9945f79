// Stand-in for the OpenGL unit: the gl calls the game makes, handed on to Mesa's libGL.so.1,
// and a GLX context on the X window that Mono's Windows Forms gives as a form's Handle.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OpenGL
{
	public static class OpenGL
	{
		const string LibGL = "libGL.so.1";
		const string LibX11 = "libX11.so.6";

		public const uint GL_TRIANGLES = 0x0004;
		public const uint GL_QUADS = 0x0007;
		public const uint GL_DEPTH_BUFFER_BIT = 0x0100;
		public const uint GL_COLOR_BUFFER_BIT = 0x4000;
		public const uint GL_MODELVIEW = 0x1700;
		public const uint GL_PROJECTION = 0x1701;
		public const uint GL_DEPTH_TEST = 0x0B71;
		public const uint GL_LIGHTING = 0x0B50;
		public const uint GL_LIGHT0 = 0x4000;
		public const uint GL_COLOR_MATERIAL = 0x0B57;
		public const uint GL_NORMALIZE = 0x0BA1;

		[DllImport(LibGL)] public static extern void glPushMatrix();
		[DllImport(LibGL)] public static extern void glPopMatrix();
		[DllImport(LibGL)] public static extern void glBegin(uint mode);
		[DllImport(LibGL)] public static extern void glEnd();
		[DllImport(LibGL)] public static extern void glColor3f(float r, float g, float b);
		[DllImport(LibGL)] public static extern void glColor4f(float r, float g, float b, float a);
		[DllImport(LibGL)] public static extern void glNormal3f(float x, float y, float z);
		[DllImport(LibGL)] public static extern void glVertex3f(float x, float y, float z);
		[DllImport(LibGL)] public static extern void glTranslatef(float x, float y, float z);
		[DllImport(LibGL)] public static extern void glRotatef(float angle, float x, float y, float z);
		[DllImport(LibGL)] public static extern void glScalef(float x, float y, float z);
		[DllImport(LibGL, EntryPoint = "glRotated")] public static extern void glRotate(double angle, double x, double y, double z);
		[DllImport(LibGL, EntryPoint = "glScaled")] public static extern void glScale(double x, double y, double z);
		[DllImport(LibGL)] public static extern void glClear(uint mask);
		[DllImport(LibGL)] public static extern void glViewport(int x, int y, int width, int height);
		[DllImport(LibGL)] public static extern void glMatrixMode(uint mode);
		[DllImport(LibGL)] public static extern void glLoadIdentity();
		[DllImport(LibGL)] public static extern void glFrustum(double left, double right, double bottom, double top, double near, double far);
		[DllImport(LibGL)] public static extern void glEnable(uint cap);

		[DllImport(LibX11)] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport(LibX11)] static extern int XDefaultScreen(IntPtr display);
		[DllImport(LibGL)] static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
		[DllImport(LibGL)] static extern IntPtr glXCreateContext(IntPtr display, IntPtr visual, IntPtr share, bool direct);
		[DllImport(LibGL)] static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
		[DllImport(LibGL)] static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
		[DllImport(LibGL)] static extern void glXDestroyContext(IntPtr display, IntPtr context);

		static IntPtr FDisplay;
		static Dictionary<IntPtr, IntPtr> FContexts = new Dictionary<IntPtr, IntPtr>();

		/// <summary>
		/// Makes a double-buffered RGBA context with a depth buffer current on the window and
		/// returns the window as the drawable that SwapBuffers takes.
		/// </summary>
		public static uint OpenGLInit(IntPtr handle)
		{
			if (FDisplay == IntPtr.Zero) FDisplay = XOpenDisplay(IntPtr.Zero);
			// GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE 16, None
			IntPtr visual = glXChooseVisual(FDisplay, XDefaultScreen(FDisplay), new int[] { 4, 5, 12, 16, 0 });
			IntPtr context = glXCreateContext(FDisplay, visual, IntPtr.Zero, true);
			glXMakeCurrent(FDisplay, handle, context);
			FContexts[handle] = context;
			return (uint)handle;
		}
		public static void SwapBuffers(uint hdc)
		{
			glXSwapBuffers(FDisplay, (IntPtr)hdc);
		}
		public static void OpenGLUninit(IntPtr handle)
		{
			IntPtr context;
			if (!FContexts.TryGetValue(handle, out context)) return;
			glXMakeCurrent(FDisplay, IntPtr.Zero, IntPtr.Zero);
			glXDestroyContext(FDisplay, context);
			FContexts.Remove(handle);
		}
	}
}
