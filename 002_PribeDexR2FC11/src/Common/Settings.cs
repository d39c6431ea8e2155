namespace PribeDex.R2F.Common
{
    /// <summary>
    /// The export settings of every kind of element, as saved in the settings file.
    /// </summary>
    public class Settings
    {
        public ElementSettings Wall = new ElementSettings();
        public ElementSettings Floor = new ElementSettings();
        public ElementSettings ContinuousFooting = new ElementSettings();
        public ElementSettings BoundaryCondition = new ElementSettings();
        public ElementSettings Beam = new ElementSettings();
        public ElementSettings Column = new ElementSettings();
        public ElementSettings IsolatedFooting = new ElementSettings();
    }
}
