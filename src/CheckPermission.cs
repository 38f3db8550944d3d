/*
 * Checks a product license key. A key type of "0" marks a trial key, the key's version must match
 * the running version, and a full key grants a module only through its module permission list. A
 * null key is not a trial and is Invalid, but makes CheckLicenseKey throw.
 */
using System;
using DllProductCodeGenerator;
using AppcationExceptions.LicenseKeyExceptions;
using CommonVariables;

namespace AccessPermissionManager
{
    class CheckPermission
    {
        private ProductCode key = null;

        public CheckPermission(ProductCode _key)
        {
            key = _key;
        }
        #region KeyPermission

        public bool IsKeyTrial()
        {
            if (key == null)
                return false;
            if (key.keyType == "0")
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Kiểm tra trạng thái của key
        /// </summary>
        public LicenseKeyStates LicenseKeyState()
        {
            if (key == null)
                return LicenseKeyStates.Invalid;

            // Case-insensitive, with only the key's version trimmed; this runs before the trial
            // check, so a trial key for another version is InvalidVersion.
            if (EnvironmentVars.getVersion().ToLower() != key.version.Trim().ToLower())
            {
                return LicenseKeyStates.InvalidVersion;
            }

            if (key.keyType == "0")
            {
                return LicenseKeyStates.Trial;
            }
            else
                return LicenseKeyStates.Valid;
        }

        public bool CheckLicenseKey(string moduleID)
        {
            if (key == null)
            {
                throw new NotFoundLicenseKeyException();
            }

            // The state comes from Permission, which reads the environment's license key rather
            // than this instance's key; only InvalidVersion ends the check here.
            LicenseKeyStates state = Permission.LicenseKeyState();
            switch (state)
            {
                case LicenseKeyStates.InvalidVersion:
                    {
                        return false;
                    }
            }

            if (key.keyType == "0")
            {
                return true;
            }

            // Entries whose permission is false are skipped, so a match returns true, and a module
            // with no granted entry throws instead of returning false.
            for (int i = 0; i < key.modulePermissionList.Count; i++)
            {
                if (key.modulePermissionList[i].moduleID == moduleID && key.modulePermissionList[i].permission == true)
                {
                    return key.modulePermissionList[i].permission;
                }
            }
            throw new NotPermissionException();
        }
        #endregion

    }

} //#End namespace AccessPermissionManager
