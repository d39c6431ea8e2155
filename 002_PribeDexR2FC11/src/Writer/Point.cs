namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// A point or a vector in the r2f file. Coordinates are written as they are given; the
    /// exporter converts them to millimetres before (directions are left unitless).
    /// </summary>
    public struct Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Takes index 0, 1 and 2 of the array as X, Y and Z.
        /// </summary>
        public Point(double[] values)
        {
            X = values[0];
            Y = values[1];
            Z = values[2];
        }
    }
}
