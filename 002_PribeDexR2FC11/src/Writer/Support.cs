using System.Collections.Generic;

namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// A point, line or surface support. TYPE is "POINT", "LINE" or "SURFACE".
    /// </summary>
    public class Support
    {
        public string ID;
        public string CATEGORY;
        public string TYPE;
        public List<Curve> ANALYTICAL_MODEL = new List<Curve>();
        public SupportState STATE;
    }
}
