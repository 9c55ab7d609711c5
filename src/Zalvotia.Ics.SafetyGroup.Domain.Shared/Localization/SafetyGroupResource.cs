/*
 * Empty marker type that names the SafetyGroup localization resource.
 */
namespace Zalvotia.Ics.SafetyGroup.Localization;

public class SafetyGroupResource
{
}
