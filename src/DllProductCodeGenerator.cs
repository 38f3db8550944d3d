using System.Collections.Generic;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// The contents of a product key as the program hands it in; it only holds them.
    /// </summary>
    public class ProductCode
    {
        /// <summary>
        /// "0" marks a trial key.
        /// </summary>
        public string keyType { get; set; }

        public string version { get; set; }

        public List<ModulePermission> modulePermissionList { get; set; }
    }

    public class ModulePermission
    {
        public string moduleID { get; set; }

        public bool permission { get; set; }
    }
}
