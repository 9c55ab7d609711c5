/*
 * Holds the SafetyGroup permission name constants; GetAll uses reflection to collect every public
 * constant in the class, GroupName included.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.SafetyGroup.Permissions;

public class SafetyGroupPermissions
{
    public const string GroupName = "SafetyGroup";

    public const string EnableFire = GroupName + ".EnableFire";


    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(SafetyGroupPermissions));
    }
}
