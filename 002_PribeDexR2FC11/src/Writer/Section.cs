namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// A beam or column: a bar along one reference curve.
    /// </summary>
    public class Section
    {
        public string ID;
        public string CATEGORY;
        public string TYPE;
        public Material MATERIAL = new Material();
        public Point ORIENTATION;
        public Curve ANALYTICAL_MODEL;
        public SupportState START_RELEASE;
        public SupportState END_RELEASE;
    }
}
