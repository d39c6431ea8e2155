namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// The material of an element. A material that was not found keeps the name N\A.
    /// </summary>
    public class Material
    {
        public const string DEFAULT_NAME = "N\\A";

        /// <summary>
        /// Revit's structural material type, as an integer.
        /// </summary>
        public int Type;

        public string MaterialName = DEFAULT_NAME;

        /// <summary>
        /// Thickness in millimetres; 0 when not known.
        /// </summary>
        public double Thickness;
    }
}
