// Stand-in for FEM-Design's program fd3dstruct.exe, which the add-in starts with an exported r2f
// file. Started with a file, it appends a line naming the file and its size to fd3dstruct.log
// beside itself. "fd3dstruct.exe --register 8.0" (or 9.0) registers this folder as that installed
// FEM-Design version, where the add-in's FD class looks installs up.
using System;
using System.IO;

using Microsoft.Win32;

namespace FEMDesign
{
    class Program
    {
        static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            if (args.Length == 2 && args[0] == "--register")
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\StruSoft\FEM-Design " + args[1]))
                {
                    key.SetValue("InstallDir", folder);
                }
                Console.WriteLine("FEM-Design " + args[1] + " registered in " + folder);
                return 0;
            }
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: fd3dstruct.exe <r2f file> | --register <version>");
                return 1;
            }
            string line = string.Format("{0} {1} bytes", args[0], new FileInfo(args[0]).Length);
            File.AppendAllText(Path.Combine(folder, "fd3dstruct.log"), line + Environment.NewLine);
            Console.WriteLine("FEM-Design opened " + line);
            return 0;
        }
    }
}
