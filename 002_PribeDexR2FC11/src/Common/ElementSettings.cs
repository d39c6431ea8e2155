namespace PribeDex.R2F.Common
{
    /// <summary>
    /// The export settings of one kind of element. Options[0]: export this kind; Options[1]: a
    /// missing material is an error; Options[2]: a missing material is a warning.
    /// </summary>
    public class ElementSettings
    {
        public bool[] Options = new bool[] { true, false, true };

        /// <summary>
        /// ERRORS reads and sets Options[1], WARNINGS Options[2].
        /// </summary>
        public bool this[REPORT_TYPES type]
        {
            get { return Options[Index(type)]; }
            set { Options[Index(type)] = value; }
        }

        private static int Index(REPORT_TYPES type)
        {
            return (REPORT_TYPES.ERRORS == type) ? 1 : 2;
        }
    }
}
