/*
 * Runs the library once as a program would: it sets the version, signs in a staff user, installs a
 * trial key, then prints each permission answer. The version, user and key all go into
 * EnvironmentVars, so they must be set before the Permission calls that read them. The last key is
 * passed in directly and is never installed.
 */
using System;
using System.Collections.Generic;
using AccessPermissionManager;
using CommonVariables;
using DllProductCodeGenerator;
using Entities;

// What a program using the library does: set the version, sign in a user, install a key, then ask.
EnvironmentVars.setVersion("2.1");

// A GroupState of 0 is not Administrator, so this group's function levels decide each answer.
var staff = new GroupEntity
{
    GroupState = 0,
    Group_PermissionListByGroupID = new List<Group_PermissionEntity>
    {
        new Group_PermissionEntity { Function = new FunctionEntity { Id = "orders" }, AccessLevel = new Access_LevelEntity { Id = 0 } },
        new Group_PermissionEntity { Function = new FunctionEntity { Id = "reports" }, AccessLevel = new Access_LevelEntity { Id = 1 } },
        new Group_PermissionEntity { Function = new FunctionEntity { Id = "salaries" }, AccessLevel = new Access_LevelEntity { Id = 2 } }
    }
};
// The user's "reports" entry at level 0 sits beside the group's level 1 entry for the same
// function.
EnvironmentVars.setCurrentUser(new UserEntity
{
    Group = staff,
    // This user may also write reports, over the group's view-only level.
    Additional_User_PermissionListByUserID = new List<Additional_User_PermissionEntity>
    {
        new Additional_User_PermissionEntity { Function = new FunctionEntity { Id = "reports" }, AccessLevel = new Access_LevelEntity { Id = 0 } }
    }
});

// Type "0" makes this a trial key, and its version equals the "2.1" set above.
EnvironmentVars.setLicenseKey(new ProductCode { keyType = "0", version = "2.1", modulePermissionList = new List<ModulePermission>() });

Console.WriteLine($"IsAdmin: {Permission.IsAdmin()}");
// "settings" is in neither the group's list nor the user's list.
foreach (string function in new[] { "orders", "reports", "salaries", "settings" })
{
    Console.WriteLine($"{function}: IsAccessFunction {Permission.IsAccessFunction(function)}, IsReadOnly {Permission.IsReadOnly(function)}");
}
Console.WriteLine($"IsKeyTrial: {Permission.IsKeyTrial()}");
LicenseKeyStates state = Permission.LicenseKeyState();
Console.WriteLine($"LicenseKeyState: {state} - {Permission.getStateMessage(state)}");
// "inventory" is not in the key's empty module list.
Console.WriteLine($"CheckLicenseKey(\"inventory\"): {Permission.CheckLicenseKey("inventory")}");

// Version "1.0" differs from the running "2.1".
var oldKey = new ProductCode { keyType = "1", version = "1.0", modulePermissionList = new List<ModulePermission>() };
// Passing the key as an argument checks it without replacing the installed trial key.
state = Permission.LicenseKeyState(oldKey);
Console.WriteLine($"LicenseKeyState(key for 1.0): {state} - {Permission.getStateMessage(state)}");
