using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace PribeDex.R2F.Common
{
    /// <summary>
    /// Finds installed FEM-Design versions and starts FEM-Design.
    /// </summary>
    public static class FD
    {
        public enum Version
        {
            V8_0,
            V9_0
        }

        private const string PROGRAM = "fd3dstruct.exe";
        private const string INSTALL_DIR_VALUE = "InstallDir";

        /// <summary>
        /// Reads the install folder of the version from the string value InstallDir of
        /// HKEY_LOCAL_MACHINE\SOFTWARE\StruSoft\FEM-Design 8.0 (or 9.0). True only when the value
        /// is there and names an existing folder.
        /// </summary>
        public static bool GetInstallDirectory(Version version, out string dir)
        {
            dir = string.Empty;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName(version)))
                {
                    if (null == key)
                        return false;
                    string value = key.GetValue(INSTALL_DIR_VALUE) as string;
                    if (string.IsNullOrEmpty(value) || !Directory.Exists(value))
                        return false;
                    dir = value;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public static bool IsVersionInstalled(Version version)
        {
            string dir;
            return GetInstallDirectory(version, out dir);
        }

        /// <summary>
        /// Starts fd3dstruct.exe of the install folder with the file, quoted, as its argument.
        /// Errors, such as a missing program, are not caught.
        /// </summary>
        public static void Launch(string installDir, string file)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(installDir, PROGRAM), "\"" + file + "\"");
            info.WorkingDirectory = installDir;
            info.UseShellExecute = false;
            using (Process.Start(info))
            {
            }
        }

        private static string KeyName(Version version)
        {
            return @"SOFTWARE\StruSoft\FEM-Design " + ((Version.V9_0 == version) ? "9.0" : "8.0");
        }
    }
}
