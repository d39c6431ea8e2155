namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// The state of a support or of a bar end: one value per axis for translations and one per
    /// axis for rotations. Supports give stiffnesses, bar ends give Revit's release flags.
    /// </summary>
    public class SupportState
    {
        public Point TRANSLATIONS;
        public Point ROTATIONS;

        /// <summary>
        /// Every value 0.
        /// </summary>
        public SupportState()
        {
            TRANSLATIONS = new Point(0.0, 0.0, 0.0);
            ROTATIONS = new Point(0.0, 0.0, 0.0);
        }

        public SupportState(Point translations, Point rotations)
        {
            TRANSLATIONS = translations;
            ROTATIONS = rotations;
        }
    }
}
