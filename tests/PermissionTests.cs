/*
 * Tests the Permission checks against users and keys built in memory and placed into the global
 * EnvironmentVars. Each test starts from the constructor's reset: version "1.0", no user and no
 * key. Helpers then sign in a user or build a key. The assertions fix the expected results for
 * admins, per-user levels that sit beside group levels, version matching, trial keys and module
 * grants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccessPermissionManager;
using AppcationExceptions.LicenseKeyExceptions;
using CommonVariables;
using DllProductCodeGenerator;
using Entities;
using Xunit;

// EnvironmentVars is global, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccessPermissionManager.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor's reset runs before every
    /// test.
    /// </summary>
    public class PermissionTests
    {
        public PermissionTests()
        {
            // "1.0" is also Key's default version, so a key built without a version matches the
            // program.
            EnvironmentVars.setVersion("1.0");
            EnvironmentVars.setCurrentUser(null);
            EnvironmentVars.setLicenseKey(null);
        }

        /// <summary>
        /// One builder serves both entry types: make receives the function and level objects, and
        /// each (function, level) pair becomes one entry, in input order.
        /// </summary>
        static List<T> Entries<T>(Func<FunctionEntity, Access_LevelEntity, T> make, (string function, int level)[] levels)
        {
            return levels.Select(l => make(new FunctionEntity { Id = l.function }, new Access_LevelEntity { Id = l.level })).ToList();
        }

        /// <summary>
        /// Signs in a user of a group with the given state, group levels and optional per-user levels.
        /// </summary>
        static void SignIn(int groupState, (string, int)[] groupLevels, (string, int)[] userLevels = null)
        {
            // When userLevels is omitted, the per-user list stays null, the same as a user who has
            // no entries of their own.
            EnvironmentVars.setCurrentUser(new UserEntity
            {
                Group = new GroupEntity
                {
                    GroupState = groupState,
                    Group_PermissionListByGroupID = Entries((f, a) => new Group_PermissionEntity { Function = f, AccessLevel = a }, groupLevels)
                },
                Additional_User_PermissionListByUserID = userLevels == null ? null
                    : Entries((f, a) => new Additional_User_PermissionEntity { Function = f, AccessLevel = a }, userLevels)
            });
        }

        /// <summary>
        /// Holds one function per access level: 0 reads and writes, 1 only views, 2 gives no
        /// access.
        /// </summary>
        static readonly (string, int)[] Levels = { ("write", 0), ("view", 1), ("none", 2) };
        const int Admin = (int)GroupStateValues.Administrator;
        /// <summary>
        /// Staff is 2, a state that is not Administrator.
        /// </summary>
        const int Staff = Admin + 1;

        /// <summary>
        /// When no modules are given, the module list is empty rather than null.
        /// </summary>
        static ProductCode Key(string keyType, string version = "1.0", params (string, bool)[] modules)
        {
            return new ProductCode
            {
                keyType = keyType,
                version = version,
                modulePermissionList = modules.Select(m => new ModulePermission { moduleID = m.Item1, permission = m.Item2 }).ToList()
            };
        }

        [Fact]
        public void IsAdmin_ComesFromTheGroupState()
        {
            Assert.False(Permission.IsAdmin());
            SignIn(Admin, Levels);
            Assert.True(Permission.IsAdmin());
            SignIn(Staff, Levels);
            Assert.False(Permission.IsAdmin());
        }

        [Fact]
        public void IsAccessFunction_FollowsTheLevels()
        {
            Assert.False(Permission.IsAccessFunction("write"));
            // The per-user entry sets "view" to 2 while the group gives it 1, so the next asserts
            // expect the user's entry to win even though it grants less.
            SignIn(Staff, Levels, new[] { ("view", 2) });
            Assert.True(Permission.IsAccessFunction("write"));
            Assert.False(Permission.IsAccessFunction("view"));
            Assert.False(Permission.IsAccessFunction("none"));
            Assert.False(Permission.IsAccessFunction("missing"));
            SignIn(Staff, Levels);
            Assert.True(Permission.IsAccessFunction("view"));
            SignIn(Admin, Levels);
            // An admin is expected to reach a function even when its level is 2.
            Assert.True(Permission.IsAccessFunction("none"));
        }

        [Fact]
        public void IsReadOnly_FollowsTheLevels()
        {
            // With nobody signed in, every function counts as read-only, even an empty name.
            Assert.True(Permission.IsReadOnly(""));
            SignIn(Staff, Levels);
            Assert.False(Permission.IsReadOnly("write"));
            Assert.True(Permission.IsReadOnly("view"));
            Assert.True(Permission.IsReadOnly("missing"));
            // Assert.Throws matches the exact type, so a base Exception is expected here, not a
            // subclass.
            Assert.Throws<Exception>(() => Permission.IsReadOnly(""));
            SignIn(Admin, Levels);
            Assert.False(Permission.IsReadOnly("view"));
        }

        [Fact]
        public void IsKeyTrial_InstalledAndGiven()
        {
            Assert.False(Permission.IsKeyTrial());
            Assert.False(Permission.IsKeyTrial(null));
            Assert.True(Permission.IsKeyTrial(Key("0")));
            Assert.False(Permission.IsKeyTrial(Key("1")));
            EnvironmentVars.setLicenseKey(Key("0"));
            Assert.True(Permission.IsKeyTrial());
        }

        [Fact]
        public void LicenseKeyState_InstalledAndGiven()
        {
            Assert.Equal(LicenseKeyStates.Invalid, Permission.LicenseKeyState());
            Assert.Equal(LicenseKeyStates.Invalid, Permission.LicenseKeyState(null));
            Assert.Equal(LicenseKeyStates.InvalidVersion, Permission.LicenseKeyState(Key("0", "2.0")));
            Assert.Equal(LicenseKeyStates.InvalidVersion, Permission.LicenseKeyState(Key("1", "2.0")));
            // The spaces around " 1.0 " are expected to be ignored, so the key still matches
            // "1.0".
            Assert.Equal(LicenseKeyStates.Trial, Permission.LicenseKeyState(Key("0", " 1.0 ")));
            // "1.0a" against "1.0A" expects a match that ignores letter case; key type "1" then
            // yields Valid.
            EnvironmentVars.setVersion("1.0a");
            EnvironmentVars.setLicenseKey(Key("1", "1.0A"));
            Assert.Equal(LicenseKeyStates.Valid, Permission.LicenseKeyState());
        }

        [Fact]
        public void CheckLicenseKey_UnlocksOnlyGrantedModules()
        {
            Assert.Throws<NotFoundLicenseKeyException>(() => Permission.CheckLicenseKey("sales"));
            EnvironmentVars.setLicenseKey(Key("0", "2.0"));
            // A key whose version does not match returns false instead of throwing.
            Assert.False(Permission.CheckLicenseKey("sales"));
            EnvironmentVars.setLicenseKey(Key("0"));
            Assert.True(Permission.CheckLicenseKey("anything"));
            // "sales" is listed twice, denied and then granted. The next assert expects the grant
            // to unlock it.
            EnvironmentVars.setLicenseKey(Key("1", "1.0", ("sales", false), ("sales", true), ("stock", false)));
            Assert.True(Permission.CheckLicenseKey("sales"));
            Assert.Throws<NotPermissionException>(() => Permission.CheckLicenseKey("stock"));
            // A module absent from the list fails the same way as one that is explicitly denied.
            Assert.Throws<NotPermissionException>(() => Permission.CheckLicenseKey("missing"));
        }

        [Fact]
        public void getStateMessage_OneMessageEachStateButValid()
        {
            // Valid is the only state whose message is empty.
            Assert.Equal("", Permission.getStateMessage(LicenseKeyStates.Valid));
            var words = new Dictionary<LicenseKeyStates, string>
            {
                { LicenseKeyStates.Trial, "dùng thử" },
                { LicenseKeyStates.Invalid, "không hợp lệ" },
                { LicenseKeyStates.Obsolete, "quá hạn" },
                { LicenseKeyStates.LessCritical, "chưa tới ngày" },
                { LicenseKeyStates.InvalidVersion, "phiển bản" }
            };
            // Each remaining state's message must contain its own phrase from the dictionary.
            foreach (var pair in words)
            {
                Assert.Contains(pair.Value, Permission.getStateMessage(pair.Key));
            }
        }
    }
}
