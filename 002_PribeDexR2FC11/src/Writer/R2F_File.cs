using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace PribeDex.R2F.Writer
{
    /// <summary>
    /// The elements of one export. Save writes them as XML, each element named as its field.
    /// </summary>
    public class R2F_File
    {
        public List<Slab> Slabs = new List<Slab>();
        public List<Section> Sections = new List<Section>();
        public List<Support> Supports = new List<Support>();

        /// <summary>
        /// Writes the file, replacing any file of that name. Errors are not caught.
        /// </summary>
        public void Save(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(R2F_File));
            using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
            {
                serializer.Serialize(writer, this);
            }
        }
    }
}
