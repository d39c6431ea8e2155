// Stand-in for Revit 2011's API (RevitAPIUI.dll): commands, applications, the active document and messages.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed, Cancelled }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        private readonly UIApplication application;

        internal ExternalCommandData(UIApplication application)
        {
            this.application = application;
        }

        public UIApplication Application { get { return application; } }
    }

    public class UIApplication
    {
        private readonly UIDocument activeUIDocument;

        internal UIApplication(Document document)
        {
            activeUIDocument = new UIDocument(document);
        }

        public UIDocument ActiveUIDocument { get { return activeUIDocument; } }
    }

    public class UIDocument
    {
        private readonly Document document;
        private readonly Selection.Selection selection;

        internal UIDocument(Document document)
        {
            this.document = document;
            selection = new Selection.Selection(document);
        }

        public Document Document { get { return document; } }
        public Selection.Selection Selection { get { return selection; } }

        /// <summary>Writes "ShowElements: id" to the console.</summary>
        public void ShowElements(ElementId elementId)
        {
            // Unlike Revit, which brings the element into view, this only prints, so no view
            // changes.
            Console.Out.WriteLine("ShowElements: " + elementId);
        }
    }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1 }

    public static class TaskDialog
    {
        /// <summary>Writes "title: text" to the console.</summary>
        public static void Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            // Unlike Revit's TaskDialog.Show, which opens a modal dialog, waits and returns the
            // button pressed, this returns at once and ignores buttons.
            Console.Out.WriteLine(title + ": " + mainInstruction);
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        /// <summary>The elements whose ids are in the document's current selection.</summary>
        public ElementSet Elements
        {
            get
            {
                ElementSet set = new ElementSet();
                foreach (ElementId id in document.selection)
                {
                    Element e = document.get_Element(id);
                    if (e != null)
                        set.elements.Add(e);
                }
                return set;
            }
        }
    }
}
