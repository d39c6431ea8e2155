using System;

namespace PribeDex.R2F.Common.LinearMath
{
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public static readonly Vector3 UnitX = new Vector3(1.0, 0.0, 0.0);

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        /// <summary>
        /// The signed angle (radians, -pi to pi) in the XY plane that turns a onto b,
        /// counter-clockwise positive; Z is ignored. Helper.RotatePoint2D by this angle turns the
        /// direction of a onto the direction of b, e.g. a at 30 degrees and b = UnitX give -30
        /// degrees.
        /// </summary>
        public static double Angle(Vector3 a, Vector3 b)
        {
            double cross = a.X * b.Y - a.Y * b.X;
            double dot = a.X * b.X + a.Y * b.Y;
            return Math.Atan2(cross, dot);
        }
    }
}
