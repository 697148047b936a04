/*
 * Supplies shared helpers: a user object holding the WEBADMIN connection string read from
 * configuration, a one-way SHA-256 text hasher, and an error logger that appends lines to
 * Error.log under the site's App_Data folder.
 */
using System;

namespace FT.iNetNet {
    public class UserInfo {
        public string WEBADMINConString;
    }

    public class CommonMethods {
        public static UserInfo SetUserInfo(string strUserID) {
            UserInfo objUser = new UserInfo();
            objUser.WEBADMINConString = System.Configuration.ConfigurationManager.ConnectionStrings["WEBADMIN"].ConnectionString;
            return objUser;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text and Base64-encodes the 32-byte digest, so every
        /// result is 44 characters long.
        /// </summary>
        public static string Encrypting(string strText) {
            return Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText)));
        }
    }
}

namespace FT {
    public class LogWriter {
        public static void WriteLog(string strPage, string strMethod, string strMessage) {
            string strDir = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data");
            // Creates App_Data when it is absent and does nothing when it already exists.
            System.IO.Directory.CreateDirectory(strDir);
            System.IO.File.AppendAllText(System.IO.Path.Combine(strDir, "Error.log"), DateTime.Now.ToString("s") + " " + strPage + " " + strMethod + " " + strMessage + Environment.NewLine);
        }
    }
}
