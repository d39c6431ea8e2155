namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// A curve of an analytical model, given by its points: a line by start and end, an arc by
    /// start, end, centre and normal, and a point support by its single point.
    /// </summary>
    public class Curve
    {
        public Point[] POINTS;

        /// <summary>
        /// Needed by the XML serializer.
        /// </summary>
        public Curve()
        {
            POINTS = new Point[0];
        }

        public Curve(Point[] points)
        {
            POINTS = points;
        }
    }
}
