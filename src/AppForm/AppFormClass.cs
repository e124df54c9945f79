/*
 * Runs the game inside a WinForms form. GameThread loops until FGameLoop is cleared. Each pass
 * advances the menu or the game area according to FGameState, animates FMenuScale, calls
 * Invalidate so that OnPaint calls Draw, and sleeps 34 ms. The mouse handlers move FGameState
 * between menu, game and exit: holding the left button in game turns turbo on, and a right click
 * returns to the menu. The M key toggles looping music. Exit closes the form only after the zoom
 * reaches 5, and OnFormClosed stops the loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using OpenGL;

using GameArea;

using GameMenu;

using GameEffect;

namespace AppForm
{
	public partial class AppFormClass : Form
	{
		internal uint Hdc;
		internal GameAreaClass FArea;
		internal GameMenuClass FMenu;
		/// <summary>
		/// Zoom factor animated by GameThread: it settles at 1 while the menu shows and grows
		/// toward 5 in game or exit state.
		/// </summary>
		internal double FMenuScale;
		internal Thread FGameThread;
		internal bool FGameLoop;
		internal TGameState FGameState;
		internal int FLevel;
		internal System.Media.SoundPlayer FPlayer;
		internal bool FPlaying;

		public void InitComponents()
		{
			FArea = new GameAreaClass();
			FMenu = new GameMenuClass();
			FMenuScale = 1;
			FGameLoop = true;
			FGameState = TGameState.gsMenu;
			FPlayer = new System.Media.SoundPlayer();
			FPlaying = true;
		}
		
		/// <summary>
		/// Left empty so WinForms does not erase the background, leaving Draw as the only painter
		/// of the client area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Draw();
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			switch (FGameState)
			{
				case TGameState.gsMenu:
				{
					switch (FMenu.ActiveMenuIndex)
					{
						case 0:
						{
							if (e.Button == MouseButtons.Left)
							{
								// Reading EndLevel clears its flag, so FLevel advances once per
								// finished level, and a lost game restarts the same level.
								if (FArea.EndLevel) FLevel++;
								FGameState = TGameState.gsGame;
								FArea.NewGame(FLevel);
							}
							break;
						}
						case 1:
						{
							FGameState = TGameState.gsExit;
							break;
						}
					}
					break;
				}
				case TGameState.gsGame:
				{
					if (e.Button == MouseButtons.Left) FArea.UseTurbo = true;
					break;
				}
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			switch (FGameState)
			{
				case TGameState.gsMenu:
				{
					break;
				}
				case TGameState.gsGame:
				{
					switch (e.Button)
					{
						case MouseButtons.Left:
						{
							FArea.UseTurbo = false;
							break;
						}
						case MouseButtons.Right:
						{
							FGameState = TGameState.gsMenu;
							break;
						}
					}
					break;
				}
			}
		}
		
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Clearing FGameLoop first lets GameThread leave its loop at its next check.
			FGameLoop = false;
			OpenGL.OpenGL.OpenGLUninit(this.Handle);
		}
		
		protected internal void GameThread()
		{
			while (true)
			{
				if (!FGameLoop)
				{
					break;
				}
				// Keeps the menu's best score at least as high as the current game score.
				if (FArea.Score > FMenu.Score) FMenu.Score = FArea.Score;
				switch (FGameState)
				{
					case TGameState.gsMenu:
					{
						FMenu.Action();
						// Menu zooms back in by 0.5 per tick and snaps to 1 when close or past it.
						if (FMenuScale > 1) FMenuScale -= 0.5;
						if (FMenuScale < 1.1) FMenuScale = 1;
						break;
					}
					case TGameState.gsGame: case TGameState.gsExit:
					{
						if (FGameState != TGameState.gsExit)
						{
							FArea.Action();
							if (FArea.GameEnd)
							{
								FGameState = TGameState.gsMenu;
							}
						}
						// Grows by 10% per tick and snaps to 5 when close or past it, so the exact
						// comparison with 5 below can become true. Close is handed to the form's own thread.
						if (FMenuScale < 5) FMenuScale += FMenuScale / 10;
						if (FMenuScale > 4.9) FMenuScale = 5;
						if (FGameState == TGameState.gsExit && FMenuScale == 5) BeginInvoke(new Action(Close));
						break;
					}
				}
				Invalidate();
				Thread.Sleep(34);
			}
		}
		
		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.M)
				{
					FPlaying = !FPlaying;
					if (FPlaying)
						FPlayer.PlayLooping();
					else
						FPlayer.Stop();
				}
			}
			catch (Exception)
			{
			}
		}
		
		public static void Start()
		{
			Application.Run(new AppFormClass());
		}
	}
}
