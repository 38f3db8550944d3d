/*
 * Decides a user's rights on a function from access levels. A user whose group state is
 * Administrator gets full rights. Otherwise the user's own additional permissions are searched
 * before the group's. Access level Id 0 allows read and write, 1 allows read only, and 2 or more
 * denies access.
 */
using System;
using Entities;


namespace AccessPermissionManager
{
    class AccountPermission
    {
        public UserEntity User
        {
            protected get
            {
                return _User;
            }
            set
            {
                _User = value;
            }
        }

        private UserEntity _User = null;

        public AccountPermission(UserEntity user)
        {
            User = user;
        }

        /// <summary>
        /// True only when the user's group state equals the Administrator value; a null user is
        /// never admin.
        /// </summary>
        public bool IsAdmin 
        {
            get
            {
                if (User == null)
                    return false;
                if (User.Group.GroupState == (int)Entities.GroupStateValues.Administrator)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the level of the first entry whose function Id matches, so a user-level entry
        /// wins over a group entry for the same function; null means neither list has the function.
        /// </summary>
        public Access_LevelEntity getAccessLevel(string functionID)
        {
            int i;
            if (User == null)
                return null;
            if (User.Additional_User_PermissionListByUserID != null)
            {
                for (i = 0; i < User.Additional_User_PermissionListByUserID.Count; i++)
                {
                    if (User.Additional_User_PermissionListByUserID[i].Function.Id == functionID)
                    {
                        return User.Additional_User_PermissionListByUserID[i].AccessLevel;
                    }
                }
            }
            for (i = 0; i < User.Group.Group_PermissionListByGroupID.Count; i++)
            {
                if (User.Group.Group_PermissionListByGroupID[i].Function.Id == functionID)
                {
                    return User.Group.Group_PermissionListByGroupID[i].AccessLevel;
                }
            }
            return null;
        }
        public bool IsReadOnly(string functionID)
        {
            Access_LevelEntity al;
            if (User == null)
                return true;
            // Checked after the null user test, so a null user with an empty id returns true
            // instead of throwing.
            if (functionID == "")
            {
                throw new Exception();
            }
            if (IsAdmin)
            {
                return false;
            }
            al = getAccessLevel(functionID);
            if (al == null)
                return true;
            // Example: level Id 1 is read only here while IsAccessFunction still grants access.
            if (al.Id >= 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Kết quả:false  -> Không có quyền truy cập
        ///         true   -> có quyền truy cập
        /// </summary>
        public bool IsAccessFunction(string funcId)
        {
            Access_LevelEntity al;
            if (User == null)
                return false;
            if (IsAdmin)
                return true;
            al = getAccessLevel(funcId);
            // A missing level denies access, while IsReadOnly only reports it as read only.
            if (al == null || al.Id >= 2)
                return false;
            return true;
        }
    }
}
