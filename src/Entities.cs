using System.Collections.Generic;

namespace Entities
{
    /// <summary>
    /// Group states; only Administrator is read, and it is not 0 so that a group whose state was
    /// never set is no admin.
    /// </summary>
    public enum GroupStateValues
    {
        Administrator = 1
    }

    public class UserEntity
    {
        public GroupEntity Group { get; set; }

        /// <summary>
        /// Per-user entries, null when the user has none.
        /// </summary>
        public List<Additional_User_PermissionEntity> Additional_User_PermissionListByUserID { get; set; }
    }

    public class GroupEntity
    {
        public int GroupState { get; set; }

        public List<Group_PermissionEntity> Group_PermissionListByGroupID { get; set; }
    }

    public class Group_PermissionEntity
    {
        public FunctionEntity Function { get; set; }

        public Access_LevelEntity AccessLevel { get; set; }
    }

    public class Additional_User_PermissionEntity
    {
        public FunctionEntity Function { get; set; }

        public Access_LevelEntity AccessLevel { get; set; }
    }

    public class FunctionEntity
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// Id 0 reads and writes, 1 only views, 2 and above gives no access.
    /// </summary>
    public class Access_LevelEntity
    {
        public int Id { get; set; }
    }
}
