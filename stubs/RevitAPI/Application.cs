// Stand-in for the Revit API (RevitAPI.dll): the running Revit application.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
    }
}
