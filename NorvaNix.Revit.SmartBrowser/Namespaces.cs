// Namespaces that the add-in's files import and that hold nothing the add-in uses.
namespace LoadFamily.XMLDataSellClases { }
namespace NorvaNix.Revit.SmartBrowser.Models { }
namespace NorvaNix.Revit.Services.Operations.InOutApi { }
namespace NorvaNix.Revit.SmartBrowser.Wpf.TreeViewModels.TreeViewFamiliesConfiguration.TreeViewFamiliesConfigurationSettingsPage { }
namespace NorvaNix.Revit.SmartBrowser.TreeViewModels.TreeViewFamiliesConfiguration.TreeViewFamiliesConfigurationSettingsPage { }
namespace NorvaNix.Revit.SmartBrowser.CgTraderWeb { }
namespace NorvaNix.Revit.UnitUtilities { }
namespace NorvaNix.Revit.SmartBrowser.Provider.UI.ProductManager.Update { }
