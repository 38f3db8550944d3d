using System;
using Entities;
using AppcationExceptions.LicenseKeyExceptions;
using DllProductCodeGenerator;
using CommonVariables;

namespace AccessPermissionManager
{
    /// <summary>
    /// Trial is 0 and the others follow in order, Invalid 1 through InvalidVersion 5; stored or
    /// compared numbers depend on this order.
    /// </summary>
    public enum LicenseKeyStates
    {
        Trial = 0,
        Invalid,
        Valid,
        Obsolete,
        LessCritical,
        InvalidVersion
    }

    /**
     * Class xử lý quyền truy cập của user
     * Dùng để check quyền truy cập của user vào từng funtion
    /**/
    public static class Permission
    {

        #region Process_Permission

        #region Properties

        /// <summary>
        /// Read on every call, so each check uses whoever is signed in at that moment.
        /// </summary>
        static UserEntity user
        {
            get
            {
                return EnvironmentVars.getCurrentUser();
            }
        }


        /// <summary>
        /// khóa sản phẩm
        /// </summary>
        static ProductCode LicenseKey
        {
            get
            {
                return EnvironmentVars.getLicenseKey();
            }
        }
        #endregion

        /// <summary>
        /// Kiểm tra quyền đọc ghi của user với chức năng funtionID
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns>true: chỉ đc xem; false: đc xem và ghi</returns>
        public static bool IsReadOnly(string functionId)
        {
            AccountPermission ap = new AccountPermission(user);
            return ap.IsReadOnly(functionId);
        }

        /// <summary>
        /// Kiểm tra quyền truy cập của user với chức năng funtionID
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns>true:thông thường/Moderator: check tiếp; false: không được truy cập</returns>
        public static bool IsAccessFunction(string functionId)
        {
            AccountPermission ap = new AccountPermission(user);
            return ap.IsAccessFunction(functionId);
        }

        /// <summary>
        /// kiểm tra nếu là Admin
        /// </summary>
        public static bool IsAdmin()
        {
            AccountPermission ap = new AccountPermission(user);
            return ap.IsAdmin;
        }
        #endregion


        #region KeyPermission

        /// <summary>
        /// Kiểm tra nếu là key dùng thử
        /// </summary>
        public static bool IsKeyTrial()
        {
            CheckPermission cp = new CheckPermission(LicenseKey);
            return cp.IsKeyTrial();
        }
        /// <summary>
        /// Checks a given key rather than the installed one, for example before it is installed.
        /// </summary>
        public static bool IsKeyTrial(ProductCode key)
        {
            CheckPermission cp = new CheckPermission(key);
            return cp.IsKeyTrial();
        }

        /// <summary>
        /// Throws when no key is installed or the module is not unlocked instead of returning
        /// false; callers must catch.
        /// </summary>
        public static bool CheckLicenseKey(string moduleID)
        {
            CheckPermission cp = new CheckPermission(LicenseKey);
            return cp.CheckLicenseKey(moduleID);
        }

        /// <summary>
        /// Kiểm tra trạng thái của key
        /// </summary>
        public static LicenseKeyStates LicenseKeyState()
        {
            CheckPermission cp = new CheckPermission(LicenseKey);
            return cp.LicenseKeyState();
        }

        public static LicenseKeyStates LicenseKeyState(ProductCode key)
        {
            CheckPermission cp = new CheckPermission(key);
            return cp.LicenseKeyState();
        }
        #endregion



        /// <summary>
        /// Valid has no case and returns an empty string, which callers can take as nothing to
        /// show.
        /// </summary>
        public static string getStateMessage(LicenseKeyStates state)
        {
            string s = "";
            switch (state)
            {
                case LicenseKeyStates.Invalid:
                    s = "Key không hợp lệ, bạn có muốn liên hệ với nhà cung cấp để được cung cấp license key mới không?       ";
                    break;
                case LicenseKeyStates.LessCritical:
                    s = "Bạn chưa tới ngày bắt đầu sử dụng license này!";
                    break;
                case LicenseKeyStates.Obsolete:
                    s = "Key đã quá hạn sử dụng, hãy liên hệ với nhà cung cấp để nhận license key mới!";
                    break;
                case LicenseKeyStates.InvalidVersion:
                    s = "Key không đúng cho phiển bản phần mềm đang sử dụng. Xin vui lòng liên hệ với nhà cung cấp để nhận key mới!";
                    break;
                case LicenseKeyStates.Trial:
                    s = "Đây là key dùng thử, sẽ bị hạn chế số bản ghi dữ liệu. Vui lòng liên hệ với nhà cung cấp nhận được key có bản quyền!";
                    break;
            }
            return s;
        }
    }
}
