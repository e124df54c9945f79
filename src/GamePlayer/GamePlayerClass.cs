/*
 * Simulates and draws the car as it swings across the half-cylinder track. PositionX is an angle
 * in radians: 0 is the bottom and ±PI/2 are the rims. Each Action tick accelerates the car toward
 * FVectorX, caps its speed between the rims, and reverses FVectorX past a rim so that the car
 * swings from side to side. Draw places the model on the track's circle using that angle.
 */
using System;

using OpenGL;

using Gl3DObject;

namespace GamePlayer
{
    public class GamePlayerClass
    {
        internal VertexBuffer FObject;
        internal double FAngleY;
        internal double FPositionX;
        internal double FSpeedUpX;
        internal double FSpeed;
        /// <summary>
        /// Direction of acceleration, +1 or -1; it also sets the facing angle the model turns
        /// toward.
        /// </summary>
        internal int FVectorX;

        public void InitState()
        {
            FObject = new VertexBuffer();
            FAngleY = 90;
            FPositionX = 0;
            FSpeedUpX = 0;
            FSpeed = 0.004;
            FVectorX = 1;
        }
        
        public GamePlayerClass()
        {
            InitState();
            FObject.Load(".\\models\\car.obj");
        }
        
        public void Clear()
        {
            FPositionX = 0;
            FAngleY = 0;
            FSpeedUpX = 0;
            FVectorX = 1;
        }
        
        /// <summary>
        /// Example from rest with FVectorX=1: speed grows by 0.004 per tick. Above 0.09 (0.14 with
        /// turbo), each tick adds 0.004 and removes 0.009, a net loss of 0.005, so the speed hovers
        /// near the cap.
        /// </summary>
        public void Action(bool turbo)
        {
            FSpeedUpX += FVectorX * FSpeed;
            FPositionX += FSpeedUpX;
            double pull;
            // pull only takes effect beyond a rim, where it is always the fixed 0.006.
            if (Math.Abs(FPositionX) > Math.PI / 2)
                pull = 6.0/1000;
            else
                pull = Math.Cos(FPositionX) * 6.0/1000;
            double maxSpeed;
            if (Math.Abs(FPositionX) <= Math.PI / 2)
            {
                maxSpeed = 0.09;
                if (turbo) maxSpeed += 0.05;
                if (FSpeedUpX > maxSpeed)
                    FSpeedUpX -= 0.009;
                else if (FSpeedUpX < -maxSpeed)
                    FSpeedUpX += 0.009;
            }
            // Past a rim FVectorX is reversed and the extra pull is applied, bringing the car back
            // onto the ramp.
            if (FPositionX > Math.PI / 2)
            {
                FVectorX = -1;
                FSpeedUpX -= pull;
            }
            else if (FPositionX < -Math.PI / 2)
            {
                FVectorX = 1;
                FSpeedUpX += pull;
            }
            // targetAngle is 0 for FVectorX=1 and 180 for -1; FAngleY closes a tenth of the gap
            // each tick.
            int targetAngle = 90 - 90 * FVectorX;
            FAngleY += (targetAngle - FAngleY) / 10;
        }
        
        public void Draw()
        {
            OpenGL.OpenGL.glPushMatrix();
            double angle = FPositionX;
            // Clamping keeps the car on the 0.95-radius circle. Beyond 1 radian it is also raised
            // by |PositionX|-1.
            if (angle > Math.PI / 2) angle = Math.PI / 2;
            else if (angle < -Math.PI / 2) angle = -Math.PI / 2;
            double x = Math.Sin(angle) * 0.95;
            double y = -Math.Cos(angle) * 0.95;
            OpenGL.OpenGL.glTranslatef((float)(x), (float)(y), 0);
            if (Math.Abs(FPositionX) > 1)
                OpenGL.OpenGL.glTranslatef(0, (float)(Math.Abs(FPositionX) - 1), 0);
            OpenGL.OpenGL.glRotatef((float)(angle * 180 / Math.PI), 0, 0, 1);
            OpenGL.OpenGL.glTranslatef(0, 0, -3);
            OpenGL.OpenGL.glScalef(0.05f, 0.05f, 0.05f);
            OpenGL.OpenGL.glRotatef((float)(FAngleY), 0, 1, 0);
            OpenGL.OpenGL.glRotate(2, 0, 0, 1);

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
            OpenGL.OpenGL.glColor4f(0, 0, 0, 1);
            FObject.Render(2);
            OpenGL.OpenGL.glColor4f(0, 0.2f, 0.6f, 1);
            FObject.Render(1);
            OpenGL.OpenGL.glColor4f(1, 1, 1, 1);
            FObject.Render(3);
            OpenGL.OpenGL.glEnd();
            OpenGL.OpenGL.glPushMatrix();
            // Part 0 spins about z by TickCount*10 degrees, regardless of the car's motion.
            OpenGL.OpenGL.glRotatef(Environment.TickCount * 10, 0, 0, 1);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
            OpenGL.OpenGL.glColor4f(1, 1, 1, 1);
            FObject.Render(0);
            OpenGL.OpenGL.glEnd();
            OpenGL.OpenGL.glPopMatrix();

            OpenGL.OpenGL.glPopMatrix();
        }
        
        public double PositionX
        {
            get { return FPositionX; }
            set { FPositionX = value; }
        }
    }
}
