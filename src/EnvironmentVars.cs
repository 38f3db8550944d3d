using Entities;
using DllProductCodeGenerator;

namespace CommonVariables
{
    /// <summary>
    /// Values the running program sets once and the library reads on every check.
    /// </summary>
    public static class EnvironmentVars
    {
        private static string _Version = null;
        private static UserEntity _CurrentUser = null;
        private static ProductCode _LicenseKey = null;

        /// <summary>
        /// Version of the running program, compared with the version of a key.
        /// </summary>
        public static string getVersion()
        {
            return _Version;
        }

        public static void setVersion(string version)
        {
            _Version = version;
        }

        /// <summary>
        /// The signed-in user, null when nobody is signed in.
        /// </summary>
        public static UserEntity getCurrentUser()
        {
            return _CurrentUser;
        }

        public static void setCurrentUser(UserEntity user)
        {
            _CurrentUser = user;
        }

        /// <summary>
        /// The installed product key, null when none is installed.
        /// </summary>
        public static ProductCode getLicenseKey()
        {
            return _LicenseKey;
        }

        public static void setLicenseKey(ProductCode key)
        {
            _LicenseKey = key;
        }
    }
}
