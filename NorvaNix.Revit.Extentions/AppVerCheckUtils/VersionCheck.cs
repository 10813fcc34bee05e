using System;
using System.Linq;
using System.Xml.Linq;

namespace NorvaNix.Revit.Extentions.AppVerCheckUtils;

/// <summary>
/// Looks in the update feed for a newer build of a package. The feed is an XML file:
/// &lt;Updates&gt;&lt;Update package="id" app="short name" version="1.2.3" url="download address"/&gt;&lt;/Updates&gt;.
/// </summary>
public static class VersionCheck
{
    /// <summary>
    /// Address of the update feed (http: or file:); none means there is never an update.
    /// </summary>
    public static string UpdateFeedUrl { get; set; }

    /// <summary>
    /// True when the feed offers the application a build newer than the one given; updateUrl then
    /// holds the address to download it from. A feed that is not set or cannot be read gives no
    /// update.
    /// </summary>
    public static bool IsUpdateRequiredForCurrentBuild(string appShortName, ref string updateUrl, string packageId, int versionMinor, int versionMajor, int versionBuild)
    {
        try
        {
            var update = XDocument.Load(UpdateFeedUrl).Root.Elements("Update")
                .FirstOrDefault(x => (string)x.Attribute("package") == packageId && (string)x.Attribute("app") == appShortName);
            if (update == null || Version.Parse((string)update.Attribute("version")) <= new Version(versionMajor, versionMinor, versionBuild))
            {
                return false;
            }
            updateUrl = (string)update.Attribute("url");
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Caption of the update command: a package of several components names the package.
    /// </summary>
    public static string GetUpdateFunctionName(int componentCount, string packageDisplayName)
    {
        return componentCount > 1 ? "Update " + packageDisplayName : "Update";
    }
}
