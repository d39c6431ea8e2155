// Stand-in for Revit 2011's API (RevitAPI.dll): the attributes an external command or application carries.
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>
    /// Only Manual exists here; Revit also offers Automatic and ReadOnly.
    /// </summary>
    public enum TransactionMode { Manual }

    public enum RegenerationOption { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        internal readonly TransactionMode mode;

        public TransactionAttribute(TransactionMode mode)
        {
            this.mode = mode;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        internal readonly RegenerationOption option;

        public RegenerationAttribute(RegenerationOption option)
        {
            this.option = option;
        }
    }
}
