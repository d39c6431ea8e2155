// Stand-in for Revit 2011 itself: does what Revit does when a user clicks one of the add-in's
// buttons. It loads a model file, creates the command class named on its command line from the
// add-in's assembly, calls IExternalCommand.Execute, prints the Result and then pumps window
// messages while a window of the add-in is still visible (Revit's own message loop).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    class Program
    {
        // RevitHost.exe <model file> <command class name> [add-in assembly]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: RevitHost.exe <model file> <command class name> [add-in assembly]");
                return 1;
            }
            string assemblyPath = args.Length > 2 ? Path.GetFullPath(args[2])
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PribeDex.R2F.C11.dll");

            Document document = Document.Load(args[0]);
            Type commandType = Assembly.LoadFrom(assemblyPath).GetType(args[1], true);
            IExternalCommand command = (IExternalCommand)Activator.CreateInstance(commandType);

            string message = string.Empty;
            Result result = command.Execute(new ExternalCommandData(new UIApplication(document)), ref message, new ElementSet());
            Console.WriteLine("Result: " + result);

            while (Application.OpenForms.Cast<Form>().Any(form => form.Visible))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return 0;
        }
    }
}
