using System;

namespace AppcationExceptions.LicenseKeyExceptions
{
    /// <summary>
    /// No product key is installed.
    /// </summary>
    public class NotFoundLicenseKeyException : Exception
    {
    }

    /// <summary>
    /// The product key does not unlock the module asked for.
    /// </summary>
    public class NotPermissionException : Exception
    {
    }
}
