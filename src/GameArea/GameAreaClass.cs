/*
 * Models and renders a scrolling track: a lower half-cylinder of SecCount sections around and 256
 * rows deep, with tile codes kept in FTrack. NewGame refills FTrack from a generator seeded by the
 * level number. Each Action tick moves FPosition forward, updates the player and tests the tiles
 * under the car through CheckTrackPoint, which scores items, spawns bang effects and flags
 * barriers; it then ages the effects. Draw renders 60 visible rows, the car, the effects and the
 * score, and GameEnd plus the read-once EndLevel report the outcome to the caller.
 */
using System;
using System.Windows.Forms;

using OpenGL;

using Gl3DObject;

namespace GameArea
{
    public class GameAreaClass
    {
        /// <summary>
        /// Each section spans PI/SecCount radians, so 16 sections cover a half circle.
        /// </summary>
        internal int SecCount;
        /// <summary>
        /// Distance travelled in track rows; Action adds 0.12 per tick and flags the level end once
        /// this passes 250.
        /// </summary>
        internal double FPosition;
        internal GamePlayer.GamePlayerClass FPlayer;
        /// <summary>
        /// Tile codes per [section, row]: 0 plain floor, 1 and 2 barriers that end the game, 3
        /// items worth +10, 4 items that cost 25 and trigger a bang.
        /// </summary>
        internal byte[,] FTrack;
        internal NumbersRender.NumbersRenderClass FNumbers;
        internal bool FUseTurbo;
        internal VertexBuffer FItems;
        internal VertexBuffer FEffectsBuff;
        internal System.Collections.Generic.List<GameEffect.GameEffectClass> FEffects;
        internal int FScore;
        internal bool FGameEnd;
        /// <summary>
        /// Set when FPosition passes 250 and cleared by reading EndLevel.
        /// </summary>
        internal bool FEndLevel;
        internal int FLevel;

        public void InitFields()
        {
            SecCount = 16;
            FPlayer = new GamePlayer.GamePlayerClass();
            FNumbers = new NumbersRender.NumbersRenderClass();
            FItems = new VertexBuffer();
            FEffectsBuff = new VertexBuffer();
            FEffects = new System.Collections.Generic.List<GameEffect.GameEffectClass>();
            FScore = 0;
            FLevel = 0;
        }

        /// <summary>
        /// Section i is the arc from angle PI/SecCount*i to the next, with x=cos and y=-sin, so the
        /// track is the lower half of a unit circle. Row j spans z from -j to -j-1, which becomes
        /// half a unit deep after the 0.5 z scale.
        /// </summary>
        protected internal void DrawRamp()
        {
            double startY;

            OpenGL.OpenGL.glPushMatrix();
            double startX, endX;
            // firstRow is the first track row shown; only the fractional part of FPosition scrolls
            // the geometry, so rows shift by whole steps.
            int firstRow = (int)Math.Truncate(FPosition);
            // The translation below is in scaled units: FPosition 12.7 gives firstRow 12 and
            // shifts the geometry by 0.35 along +z.
            OpenGL.OpenGL.glScalef(1, 1, 0.5f);
            OpenGL.OpenGL.glTranslatef(0, 0, (float)(FPosition - firstRow));
            for (int i = 0; i <= SecCount - 1; i++)
            {
                startX = Math.Cos(Math.PI / SecCount * i);
                startY = -Math.Sin(Math.PI / SecCount * i);
                endX = Math.Cos(Math.PI / SecCount * (i + 1));
                double endY = -Math.Sin(Math.PI / SecCount * (i + 1));
                for (int j = 0; j <= 59; j++)
                {
                    double shade;
                    // Checkerboard shade: alternates with j, flips with the parity of firstRow so
                    // the pattern stays fixed to the track while scrolling, and odd sections are
                    // 0.1 darker.
                    if (firstRow % 2 != 0)
                        shade = j % 2 * 0.5 + 0.5 - i % 2 * 0.1;
                    else
                        shade = ((j + 1) % 2) * 0.5 + 0.5 - i % 2 * 0.1;
                    // Example shades for an even firstRow and i=0: 1.0 at j=0 and 0.5 at j=1; an
                    // odd i gives 0.9 and 0.4. Rows past 255 are skipped, so fewer than 60 rows
                    // are drawn near the end.
                    if (j + firstRow < 256)
                    {
                        byte tile = FTrack[i, j + firstRow];
                        switch (tile)
                        {
                            case 0:
                            {
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                OpenGL.OpenGL.glColor3f((float)(shade / 2), (float)(shade), 0);
                                OpenGL.OpenGL.glNormal3f((float)(startX), (float)(-startY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j - 1);
                                OpenGL.OpenGL.glNormal3f((float)(endX), (float)(-endY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j - 1);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j);
                                OpenGL.OpenGL.glEnd();
                                break;
                            }
                            // Item tiles draw the same floor quad as tile 0, then a small model
                            // above it.
                            case 3:
                            case 4:
                            {
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                OpenGL.OpenGL.glColor3f((float)(shade / 2), (float)(shade), 0);
                                OpenGL.OpenGL.glNormal3f((float)(startX), (float)(-startY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j - 1);
                                OpenGL.OpenGL.glNormal3f((float)(endX), (float)(-endY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j - 1);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j);
                                OpenGL.OpenGL.glEnd();
                                switch (tile)
                                {
                                    case 3:
                                    case 4:
                                    {
                                        OpenGL.OpenGL.glPushMatrix();
                                        // Dividing the chord midpoint by 2.25 instead of 2 pulls
                                        // the item about 11% toward the axis, off the curved
                                        // floor; -j-0.5 centres it in its row.
                                        OpenGL.OpenGL.glTranslatef((float)((startX + endX) / 2.25), (float)((startY + endY) / 2.25), (float)(-j - 0.5));
                                        // The scale swings between 0.008 and 0.012, and the i and
                                        // j terms offset the phase per tile.
                                        double pulse = Math.Sin((Environment.TickCount + i * 200 + j * 300) / 432.0) / 500;
                                        OpenGL.OpenGL.glScalef((float)(0.01 + pulse), (float)(0.01 + pulse), (float)(0.01 + pulse));
                                        double tiltX = Math.Sin((Environment.TickCount) / 432.0) * 30;
                                        double tiltY = Math.Sin((Environment.TickCount) / 432.0) * 30;
                                        OpenGL.OpenGL.glRotatef((float)(tiltX), 1, 0, 0);
                                        OpenGL.OpenGL.glRotatef((float)(tiltY), 0, 1, 0);
                                        OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
                                        switch (tile)
                                        {
                                            case 3:
                                            {
                                                OpenGL.OpenGL.glColor3f(1, 1, 0.2f);
                                                // Tile 3 is yellow and uses FItems part 0; tile 4 is
                                                // red and uses part 1.
                                                FItems.Render(0);
                                                break;
                                            }
                                            case 4:
                                            {
                                                OpenGL.OpenGL.glColor3f(1, 0.2f, 0.2f);
                                                FItems.Render(1);
                                                break;
                                            }
                                        }
                                        OpenGL.OpenGL.glEnd();
                                        OpenGL.OpenGL.glPopMatrix();
                                        break;
                                    }
                                    default:
                                    {
                                        break;
                                    }
                                }
                                break;
                            }
                            case 1:
                            case 2:
                            {
                                // Barrier: an inner arc at 85% of the radius gives a raised block
                                // with an inner surface, a front face at -j and two side walls.
                                double innerRadius = 0.85;
                                double innerStartX = startX * innerRadius;
                                double innerStartY = startY * innerRadius;
                                double innerEndX = endX * innerRadius;
                                double innerEndY = endY * innerRadius;
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                // glow is |sin(t/800)|/6, between 0 and about 0.167, so the green
                                // channel pulses over time; tile 2 also gets blue equal to its
                                // red.
                                double glow = Math.Abs(Math.Sin(Environment.TickCount / 800.0)) / 6;
                                switch (tile)
                                {
                                    case 1:
                                    {
                                        OpenGL.OpenGL.glColor3f((float)(shade / 2), (float)(shade * glow), 0);
                                        break;
                                    }
                                    case 2:
                                    {
                                        OpenGL.OpenGL.glColor3f((float)(shade / 2), (float)(shade * glow), (float)(shade / 2));
                                        break;
                                    }
                                }
                                // glColor is state that outlasts glEnd, so the colour chosen above
                                // applies to the quads drawn below.
                                OpenGL.OpenGL.glEnd();
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                OpenGL.OpenGL.glNormal3f((float)(innerStartX), (float)(-innerStartY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(innerStartX), (float)(innerStartY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(innerStartX), (float)(innerStartY), -j - 1);
                                OpenGL.OpenGL.glNormal3f((float)(innerEndX), (float)(-innerEndY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(innerEndX), (float)(innerEndY), -j - 1);
                                OpenGL.OpenGL.glVertex3f((float)(innerEndX), (float)(innerEndY), -j);
                                OpenGL.OpenGL.glNormal3f(0, 0, 1);
                                OpenGL.OpenGL.glVertex3f((float)(innerStartX), (float)(innerStartY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(innerEndX), (float)(innerEndY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j);
                                OpenGL.OpenGL.glEnd();
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                OpenGL.OpenGL.glNormal3f((float)(-innerEndX), (float)(innerEndY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(innerEndX), (float)(innerEndY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(innerEndX), (float)(innerEndY), -j - 1);
                                OpenGL.OpenGL.glVertex3f((float)(endX), (float)(endY), -j - 1);
                                OpenGL.OpenGL.glEnd();
                                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                                OpenGL.OpenGL.glNormal3f((float)(innerEndX), (float)(-innerEndY), 0);
                                OpenGL.OpenGL.glVertex3f((float)(innerStartX), (float)(innerStartY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j);
                                OpenGL.OpenGL.glVertex3f((float)(startX), (float)(startY), -j - 1);
                                OpenGL.OpenGL.glVertex3f((float)(innerStartX), (float)(innerStartY), -j - 1);
                                OpenGL.OpenGL.glEnd();
                                break;
                            }
                        }
                    }
                }
            }
            OpenGL.OpenGL.glPopMatrix();
        }
        
        /// <summary>
        /// Drawing order is ramp, car, effects, then score. Effects are iterated over a ToArray
        /// copy, so changes to FEffects during the loop do not disturb it.
        /// </summary>
        public void Draw()
        {
            DrawRamp();
            FPlayer.Draw();
            foreach (GameEffect.GameEffectClass e in FEffects.ToArray())
            {
                OpenGL.OpenGL.glPushMatrix();
                OpenGL.OpenGL.glTranslatef((float)(e.X), (float)(e.Y), (float)(e.Z));
                OpenGL.OpenGL.glScalef(0.01f, 0.01f, 0.01f);
                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
                OpenGL.OpenGL.glColor3f(1, 0.5f, 0);
                FEffectsBuff.Render();
                OpenGL.OpenGL.glEnd();
                OpenGL.OpenGL.glPopMatrix();
            }
            OpenGL.OpenGL.glPushMatrix();
            OpenGL.OpenGL.glTranslatef(0, 0.6f, -3);
            OpenGL.OpenGL.glScalef(0.4f, 0.4f, 0.4f);
            OpenGL.OpenGL.glColor3f(1, 1, 1);
            FNumbers.Draw(FScore);
            OpenGL.OpenGL.glPopMatrix();
        }
        
        public GameAreaClass()
        {
            InitFields();
            // Model paths are relative to the working directory. NewGame(0) depends on FPlayer and
            // FEffects, which InitFields has just created.
            FItems.Load(".\\models\\items.obj");
            FEffectsBuff.Load(".\\models\\bang.obj");
            NewGame(0);
        }
        
        /// <summary>
        /// ax is the car angle in radians and ay the track position in rows. For section, ax=0
        /// gives 16-(0+8)=8, ax=PI/2 gives 16-(8+8)=0, and ax=-PI/2 gives 16, which is outside the
        /// range. row lies 6 ahead of ay, matching the car drawn at z=-3 over rows half a unit
        /// deep.
        /// </summary>
        public int CheckTrackPoint(double ax, double ay)
        {
            int Result = 0;

            int section = SecCount - (PABCSystem.PABCSystem.Round(ax / Math.PI * SecCount) + SecCount / 2);
            int row = PABCSystem.PABCSystem.Round(ay) + 6;
            // Returns 0 for floor or an off-track section, -1 past the last row, and 1 or 2 on a
            // barrier (also setting FGameEnd). It returns 3 for tile 4 and 4 for tile 3.
            if (section < 0 || section > SecCount - 1)
                Result = 0;
            else if (row > 255)
                Result = -1;
            else
                switch (FTrack[section, row])
                {
                    case 0:
                        break;
                    case 1:
                    {
                        FGameEnd = true;
                        Result = 1;
                        break;
                    }
                    case 2:
                    {
                        FGameEnd = true;
                        Result = 2;
                        break;
                    }
                    case 4:
                    {
                        // Example: a score of 60 becomes 35; a score of 50 or less drops to 0, so
                        // it never goes negative.
                        if (FScore > 50)
                            FScore -= 25;
                        else
                            FScore = 0;
                        // Clearing the tile stops the item from counting again on the other probe
                        // or on the next tick.
                        FTrack[section, row] = 0;
                        BangEffect();
                        Result = 3;
                        break;
                    }
                    case 3:
                    {
                        FScore += 10;
                        FTrack[section, row] = 0;
                        Result = 4;
                        break;
                    }
                }
            return Result;
        }
        
        public void BangEffect()
        {
            // Adds one effect seeded with the car's PositionX and a small random term; Draw shows
            // it with the bang model until its Action returns false.
            FEffects.Add(new GameEffect.GameEffectClass(0, FPlayer.PositionX, 0, 0, (PABCSystem.PABCSystem.Random(10) - 5) / 1000.0, 0.05, 0));
        }
        
        /// <summary>
        /// The end check reads the position left by the previous tick, so the tick that sets the
        /// flags still moves the car and probes the track.
        /// </summary>
        public void Action()
        {
            if (FPosition > 250)
            {
                FEndLevel = true;
                FGameEnd = true;
            }
            FPlayer.Action(UseTurbo);
            FPosition += 0.12;
            // The two probes, 0.4 rows apart, cover the car's length. Near the end the forward one
            // can reach row 256, which the range check turns into -1.
            CheckTrackPoint(FPlayer.PositionX, FPosition + 0.2);
            CheckTrackPoint(FPlayer.PositionX, FPosition - 0.2);
            // Walking backwards means RemoveAt never shifts an element that is still to be
            // visited.
            for (int s = FEffects.Count - 1; s >= 0; s--)
                if (!FEffects[s].Action()) FEffects.RemoveAt(s);
        }
        
        /// <summary>
        /// Resets position, player, effects, score and flags, then rebuilds the track. Random is
        /// seeded with level, so the same level number gives the same layout.
        /// </summary>
        public void NewGame(int level)
        {
            FPosition = 0;
            FPlayer.Clear();
            FEffects.Clear();
            FScore = 0;
            FGameEnd = false;
            FEndLevel = false;
            // Sized SecCount*2 sections though only the first SecCount are used. Emptied so that no
            // earlier level's items remain.
            FTrack = PABCSystem.PABCSystem.CopyWithSize(FTrack, new byte[SecCount * 2, 256]);
            Array.Clear(FTrack, 0, FTrack.Length);
            Random r = new Random(level);
            // rowsBeforeBarrier keeps the first 20 rows free of barriers and then enforces at least
            // 5 rows between barrier rows.
            int rowsBeforeBarrier = 20;
            for (int j = 0; j <= 255; j++)
            {
                if (rowsBeforeBarrier > 0) rowsBeforeBarrier--;
                // For each cell, r.Next(80) from 0 to 8 places a yellow item (9 in 80), 9 places a
                // red item (1 in 80), and any other value leaves plain floor.
                for (int i = 0; i <= SecCount - 1; i++)
                    switch (r.Next(80))
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        {
                            FTrack[i, j] = 3;
                            break;
                        }
                        case 9:
                        {
                            FTrack[i, j] = 4;
                            break;
                        }
                        default:
                        {
                            break;
                        }
                    }
                // Once the countdown is 0, a barrier row starts with a 1 in 6 chance. laneStart is
                // 0, 4, 8 or 12, so 4 adjacent sections get tile 1 or 2 at random, overwriting any
                // items in that row.
                if (rowsBeforeBarrier == 0 && r.Next(6) == 1)
                {
                    rowsBeforeBarrier = 5;
                    int laneStart = r.Next(4) * (SecCount / 4);
                    for (int i = 0; i <= SecCount / 4 - 1; i++)
                        FTrack[i + laneStart, j] = (byte)(r.Next(2) + 1);
                }
            }
        }
        
        public bool EndLevel
        {
            // Read-once: returns the flag and clears it, so later reads return false until the
            // level is finished again.
            get { bool Result = FEndLevel; FEndLevel = false; return Result; }
        }
        public bool UseTurbo
        {
            get { return FUseTurbo; }
            set { FUseTurbo = value; }
        }
        public bool GameEnd
        {
            get { return FGameEnd; }
        }
        public int Score
        {
            get { return FScore; }
        }
    }
}
