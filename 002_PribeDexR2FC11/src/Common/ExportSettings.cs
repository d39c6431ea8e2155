using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace PribeDex.R2F.Common
{
    /// <summary>
    /// The export settings saved in the user's application-data folder. The constructor loads
    /// them; a missing or unreadable file gives the defaults.
    /// </summary>
    public class ExportSettings
    {
        private const string FILE_NAME = "ExportSettings.xml";

        /// <summary>
        /// The folder of the add-in's files: "PribeDex R2F" in the application-data folder.
        /// </summary>
        public static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PribeDex R2F"); }
        }

        public static string FileName
        {
            get { return Path.Combine(Folder, FILE_NAME); }
        }

        public Settings Settings { get; set; }

        public ExportSettings()
        {
            Settings = Load();
        }

        /// <summary>
        /// Writes the settings, creating the folder if needed. Errors are not caught.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Folder);
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            using (StreamWriter writer = new StreamWriter(FileName, false, new UTF8Encoding(false)))
            {
                serializer.Serialize(writer, Settings);
            }
        }

        private static Settings Load()
        {
            Settings settings = null;
            try
            {
                if (File.Exists(FileName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                    using (StreamReader reader = new StreamReader(FileName))
                    {
                        settings = serializer.Deserialize(reader) as Settings;
                    }
                }
            }
            catch
            {
                settings = null;
            }

            return settings ?? new Settings();
        }
    }
}
