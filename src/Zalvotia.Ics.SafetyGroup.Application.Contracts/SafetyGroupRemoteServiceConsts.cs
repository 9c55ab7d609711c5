/*
 * Remote service name and module name constants for the SafetyGroup module.
 */
namespace Zalvotia.Ics.SafetyGroup;

public class SafetyGroupRemoteServiceConsts
{
    public const string RemoteServiceName = "SafetyGroup";
    public const string ModuleName = "safetyGroup";
}
