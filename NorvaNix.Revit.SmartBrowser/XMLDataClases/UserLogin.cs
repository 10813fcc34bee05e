/*
 * Holds a user name and password pair as two plain properties, set directly or through the
 * two-argument constructor.
 */
namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    public class UserLogin
    {
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public UserLogin() { }

        public UserLogin(string username, string userpassword)
        {
            UserName = username;
            UserPassword = userpassword;
        }

    }
}
