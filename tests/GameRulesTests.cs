using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using GameArea;
using GameEffect;
using GamePlayer;
using Gl3DObject;
using Xunit;

namespace SeriousSlamTests
{
	public class GameRulesTests
	{
		static GameAreaClass BlankArea()
		{
			GameAreaClass area = new GameAreaClass();
			area.FTrack = new byte[32, 256];
			return area;
		}

		[Fact]
		public void TheCarSwingsAcrossThePipeAndTurboRaisesItsSpeedCap()
		{
			foreach (bool turbo in new[] { false, true })
			{
				GamePlayerClass player = new GamePlayerClass();
				player.Clear();
				double low = 0, high = 0, fastest = 0;
				for (int t = 0; t < 400; t++)
				{
					player.Action(turbo);
					low = Math.Min(low, player.PositionX);
					high = Math.Max(high, player.PositionX);
					fastest = Math.Max(fastest, Math.Abs(player.FSpeedUpX));
				}
				Assert.True(low < -Math.PI / 2 && high > Math.PI / 2);
				Assert.InRange(fastest, turbo ? 0.14 : 0.09, turbo ? 0.15 : 0.1);
			}
		}

		[Fact]
		public void ACoinAddsTenOnceUnderTheCarsRoundedCell()
		{
			GameAreaClass area = BlankArea();
			// Halves round away from zero: angle PI/32 is section 7, track position 0.5 row 7.
			area.FTrack[7, 7] = 3;
			Assert.Equal(4, area.CheckTrackPoint(Math.PI / 32, 0.5));
			Assert.Equal(10, area.Score);
			Assert.Equal(0, area.CheckTrackPoint(Math.PI / 32, 0.5));
			Assert.Equal(10, area.Score);
		}

		[Fact]
		public void ABombTakesTwentyFiveOrTheWholeScoreOfFiftyOrLessAndThrowsABang()
		{
			GameAreaClass area = BlankArea();
			area.FScore = 60;
			area.FTrack[8, 6] = 4;
			Assert.Equal(3, area.CheckTrackPoint(0, 0));
			Assert.Equal(35, area.Score);
			area.FScore = 50;
			area.FTrack[8, 6] = 4;
			area.CheckTrackPoint(0, 0);
			Assert.Equal(0, area.Score);
			Assert.Equal(2, area.FEffects.Count);
		}

		[Fact]
		public void ABarrierEndsTheRunWhileOffTheRampOrPastTheGridNothingIsHit()
		{
			GameAreaClass area = BlankArea();
			area.FTrack[8, 6] = 2;
			area.FTrack[0, 6] = 1;
			Assert.Equal(0, area.CheckTrackPoint(Math.PI, 0));
			Assert.Equal(-1, area.CheckTrackPoint(0, 250));
			Assert.False(area.GameEnd);
			Assert.Equal(2, area.CheckTrackPoint(0, 0));
			Assert.True(area.GameEnd);
		}

		[Fact]
		public void PastRow250TheLevelEndsAndEndLevelIsReportedOnce()
		{
			GameAreaClass area = BlankArea();
			area.FPosition = 250;
			area.Action();
			Assert.False(area.GameEnd);
			area.Action();
			Assert.True(area.GameEnd);
			Assert.True(area.EndLevel);
			Assert.False(area.EndLevel);
		}

		[Fact]
		public void ALevelsTrackIsTheSameEachTimeItIsPlayed()
		{
			GameAreaClass area = new GameAreaClass();
			area.NewGame(3);
			byte[,] first = (byte[,])area.FTrack.Clone();
			area.NewGame(4);
			area.NewGame(3);
			Assert.Equal(first, area.FTrack);
		}

		[Fact]
		public void ABangRisesAndIsDroppedOnceItLeavesItsCube()
		{
			GameAreaClass area = BlankArea();
			area.BangEffect();
			GameEffectClass bang = area.FEffects[0];
			for (int t = 0; t < 50; t++) area.Action();
			Assert.Contains(bang, area.FEffects);
			Assert.InRange(bang.Y, 2.4, 2.6);
			for (int t = 0; t < 60; t++) area.Action();
			Assert.Empty(area.FEffects);
		}

		[Fact]
		public void AModelLoadsItsGroupsAndRendersThemWholeOrOneAtATime()
		{
			string obj = "# three corners, two groups\nv 0.5 0 0\nv 0 1 0\nv 0 0 1\nvn 1 0 0\nvn 0 1 0\nvn 0 0 1\n\n" +
				"g a\nf 1/1/1 2/1/2 3/1/3\ng b\nf 3/1/3 2/1/2 1/1/1\nf 1/1/1 3/1/3 2/1/2\n";
			VertexBuffer model = new VertexBuffer();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				model.Load(new MemoryStream(Encoding.ASCII.GetBytes(obj)));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.Equal(9, model.Buffer.Count);
			Assert.Equal(0.5, model.Buffer[0].X);
			Assert.Equal(new List<int> { 0, 3 }, model.FGroups);
			// A GL context to draw into; the current normal tells the last vertex drawn.
			using (TestForm form = new TestForm())
			{
				Assert.Equal(new float[] { 0, 1, 0 }, NormalAfter(() => model.Render(1)));
				Assert.Equal(new float[] { 0, 0, 1 }, NormalAfter(() => model.Render(0)));
				Assert.Equal(new float[] { 0, 1, 0 }, NormalAfter(() => model.Render()));
			}
		}

		static float[] NormalAfter(Action render)
		{
			OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
			render();
			OpenGL.OpenGL.glEnd();
			float[] n = TestForm.CurrentNormal();
			return new float[] { n[0], n[1], n[2] };
		}
	}
}
