using System.Collections.Generic;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.SmartBrowser.Models.Interfaces
{
    /// <summary>
    /// A family catalog as a library repository loads it.
    /// </summary>
    public interface IFamiliesLibrary
    {
        List<oFamily> Family { get; set; }
    }
}
