using System.Collections.Generic;

namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// A wall, floor or footing: a plate given by its outline curves.
    /// </summary>
    public class Slab
    {
        public string ID;
        public string CATEGORY;
        public string TYPE;
        public Material MATERIAL = new Material();
        public List<Curve> ANALYTICAL_MODEL = new List<Curve>();
    }
}
