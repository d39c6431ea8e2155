namespace PribeDex.R2F.Common
{
    /// <summary>
    /// Converts from Revit's internal units (feet, kilograms, seconds) to the units of the r2f
    /// file.
    /// </summary>
    public static class UnitConverter
    {
        private const double MM_PER_FOOT = 304.8;
        private const double M_PER_FOOT = 0.3048;

        public static double FeetToMillimeter(double feet)
        {
            return feet * MM_PER_FOOT;
        }

        /// <summary>
        /// A rotational spring from kg ft^2/s^2 per radian to kNm/rad.
        /// </summary>
        public static double ConvertSpringModulus(double value)
        {
            return value * M_PER_FOOT * M_PER_FOOT / 1000.0;
        }
    }
}
