/*
 * Drops a cherry and a mushroom down the screen from random horizontal positions, one step per
 * draw call, and tests each against the point (xx, yy) passed in. Catching the cherry adds a life,
 * and catching the mushroom changes the velocity that is returned. When either item is caught or
 * falls past the bottom, it resets to y = 0 and its Hit flag stops further drawing. Nothing here
 * sets those flags back to false.
 */
using System;
using Android.Graphics;

namespace TeemoRunner
{
    class PowerUps
    {
        //Power-ups class

        //Cherry
        public int x;
        int y;

        //Mushroom
        public int x2;
        int y2;

        public bool HitCherry;
        public bool HitShroom;
        public bool DontDraw;
        public bool DontDraw2;
        public bool HitTheTeemo;

        float DisplayHeight;
        float DisplayWidth;
 
        public PowerUps(float DH, float DW){

            DisplayHeight = DH;
            DisplayWidth = DW;
            Random RandomX = new Random();
            // Next's upper bound is exclusive, so x ranges from 0 to width minus one.
            x = RandomX.Next(0, (int)DisplayWidth);
            x2 = RandomX.Next(0, (int)DisplayWidth);

        }
        public void DrawCherry(Canvas canvas, float xx, float yy, Bitmap Cherry, LivesAndScore scorestuff)
        {
            y += 10;
            // Hit box runs from a twelfth of the height above yy to an eighth below, and an eighth
            // of the width either side of xx. With a height of 1200, y must be within
            // yy-100..yy+150.
            if (y >= yy - (DisplayHeight / 12) && y <= yy + (DisplayHeight / 8) && x >= xx - (DisplayWidth / 8) && x <= xx + (DisplayWidth / 8))
            {
                scorestuff.lives += 1;
                HitTheTeemo = true;
                HitCherry = true;
                DontDraw = false;
                y = 0;
            }
            if (y >= DisplayHeight)
            {
                HitCherry = true;
                DontDraw = false;
                y = 0;
            }
            if (!HitCherry)
            {
                canvas.DrawBitmap(Cherry, x, y, null);
            }

        }
        public int DrawShroom(Canvas canvas, float xx, float yy, Bitmap Shroom, int velocity)
        {
            Random RandomThing = new Random();

            y2 += 8;
            if (y2 >= yy - (DisplayHeight / 12) && y2 <= yy + (DisplayHeight / 8) && x2 >= xx - (DisplayWidth / 8) && x2 <= xx + (DisplayWidth / 8))
            {
                // Next(0, 3) yields 0, 1 or 2, so two of three outcomes give +2.
                if (RandomThing.Next(0, 3) >= 1)
                {
                    //Good Shroom
                    velocity += 2;
                }
                else{
                    //Bad Shroom
                    velocity -= 1;
                }
                y2 = 0;
                HitTheTeemo = true;
                DontDraw2 = false;
                HitShroom = true;
            }
            if (y2 >= DisplayHeight)
            {
                HitShroom = true;
                DontDraw2 = false;
                y2 = 0;
            }
            if (!HitShroom)
            {
                canvas.DrawBitmap(Shroom, x2, y2, null);
            }
            // velocity is a value parameter, so callers only see the change through this return.
            return velocity;

        }
    }
}
