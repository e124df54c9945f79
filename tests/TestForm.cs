using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AppForm;
using Xunit;

// The form tests share the console, the working folder and the X display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeriousSlamTests
{
	/// <summary>
	/// The game's form with its protected handlers in reach; disposing it closes it as the window
	/// does, so that its game thread stops.
	/// </summary>
	class TestForm : AppFormClass
	{
		public void MouseMoveTo(int x) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, ClientSize.Height / 2, 0)); }
		public void Press(MouseButtons b) { OnMouseDown(new MouseEventArgs(b, 1, 0, 0, 0)); }
		public void Release(MouseButtons b) { OnMouseUp(new MouseEventArgs(b, 1, 0, 0, 0)); }
		public void Key(Keys k) { OnKeyDown(new KeyEventArgs(k)); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && FGameLoop) OnFormClosed(new FormClosedEventArgs(CloseReason.None));
			if (disposing) FGameThread.Join();
			base.Dispose(disposing);
		}

		public static bool WaitFor(Func<bool> done)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!done())
			{
				if (sw.ElapsedMilliseconds > 5000) return false;
				// The form's messages, such as the close that the game thread sends, are handled
				// on this thread.
				Application.DoEvents();
				Thread.Sleep(5);
			}
			return true;
		}

		[DllImport("libGL.so.1")] static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, byte[] data);
		[DllImport("libGL.so.1")] static extern void glGetFloatv(uint name, float[] data);

		/// <summary>The red value of a pixel of the drawn frame, counted from the bottom left.</summary>
		public static int Red(int x, int y)
		{
			byte[] rgba = new byte[4];
			glReadPixels(x, y, 1, 1, 0x1908, 0x1401, rgba);
			return rgba[0];
		}

		public static float[] CurrentNormal()
		{
			float[] n = new float[4];
			glGetFloatv(0x0B02, n);
			return n;
		}
	}
}
