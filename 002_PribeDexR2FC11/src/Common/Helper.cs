using System;

namespace PribeDex.R2F.Common
{
    public static class Helper
    {
        /// <summary>
        /// Turns the point (x, y) counter-clockwise by angle (radians) about the origin.
        /// </summary>
        public static void RotatePoint2D(ref double x, ref double y, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double newX = x * cos - y * sin;
            double newY = x * sin + y * cos;
            x = newX;
            y = newY;
        }
    }
}
