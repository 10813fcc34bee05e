// Stand-in for the Revit API (RevitAPI.dll): the attributes and sets an external command names.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual = 1,
        ReadOnly = 2
    }

    public enum JournalingMode
    {
        UsingCommandData = 1
    }

    public enum RegenerationOption
    {
        Manual = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode)
        {
            Mode = mode;
        }

        public JournalingMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            Option = option;
        }

        public RegenerationOption Option { get; }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The elements a command is given. Stand-in: named as a parameter type only.
    /// </summary>
    public class ElementSet
    {
    }

    /// <summary>
    /// The selected categories an availability check is given. Stand-in: named as a parameter type only.
    /// </summary>
    public class CategorySet
    {
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    /// <summary>
    /// Stand-in: no plumbing member is called; the namespace only has to exist.
    /// </summary>
    public static class PlumbingUtils
    {
    }
}
