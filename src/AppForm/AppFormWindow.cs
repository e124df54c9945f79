using System;
using System.Windows.Forms;
using System.Threading;

using OpenGL;

namespace AppForm
{
	public partial class AppFormClass
	{
		public AppFormClass()
		{
			InitComponents();
			Text = "Serious Slam";
			ClientSize = new System.Drawing.Size(800, 600);
			Hdc = OpenGL.OpenGL.OpenGLInit(this.Handle);
			OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_DEPTH_TEST);
			OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_LIGHTING);
			OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_LIGHT0);
			OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_COLOR_MATERIAL);
			// The models are drawn scaled, so their normals are scaled back to unit length.
			OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_NORMALIZE);
			// As in OnKeyDown, a sound problem never stops the game.
			try
			{
				FPlayer.SoundLocation = ".\\sounds\\music.wav";
				FPlayer.PlayLooping();
			}
			catch (Exception)
			{
			}
			FGameThread = new Thread(GameThread);
			FGameThread.Start();
		}
		
		protected internal void Draw()
		{
			OpenGL.OpenGL.glViewport(0, 0, ClientSize.Width, ClientSize.Height);
			OpenGL.OpenGL.glClear(OpenGL.OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.OpenGL.GL_DEPTH_BUFFER_BIT);
			OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_PROJECTION);
			OpenGL.OpenGL.glLoadIdentity();
			double aspect = (double)ClientSize.Width / ClientSize.Height;
			OpenGL.OpenGL.glFrustum(-0.1 * aspect, 0.1 * aspect, -0.1, 0.1, 0.1, 100);
			OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_MODELVIEW);
			OpenGL.OpenGL.glLoadIdentity();
			if (FGameState == TGameState.gsGame)
			{
				OpenGL.OpenGL.glPushMatrix();
				OpenGL.OpenGL.glTranslatef(0, 0.3f, -1);
				FArea.Draw();
				OpenGL.OpenGL.glPopMatrix();
			}
			// The menu zooms towards the viewer as FMenuScale grows and is gone at 5.
			if (FMenuScale < 5)
			{
				OpenGL.OpenGL.glPushMatrix();
				OpenGL.OpenGL.glTranslatef(0, 0, -3);
				OpenGL.OpenGL.glScale(FMenuScale, FMenuScale, FMenuScale);
				FMenu.Draw();
				OpenGL.OpenGL.glPopMatrix();
			}
			OpenGL.OpenGL.SwapBuffers(Hdc);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			FMenu.MouseMove(e.X - ClientSize.Width / 2, e.Y - ClientSize.Height / 2);
		}
	}
}
