/*
 * Records whether an XML location comes from the user's locations, which defaults to true unless
 * the constructor sets it.
 */
using NorvaNix.SmartBrowser.Mui;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    public class XMLLocation
    {
        public XMLLocation()
        {

        }

        public XMLLocation(bool fromUser)
        {
            FromUserLocations = fromUser;
        }

        public bool FromUserLocations = true;
    }
}
