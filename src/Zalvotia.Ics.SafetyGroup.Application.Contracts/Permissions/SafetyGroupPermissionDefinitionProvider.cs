/*
 * Ties permission groups declared by other modules to SafetyGroup features. For each pair, it
 * attaches a state checker to every permission in the named permission group, so those permissions
 * are enabled only while the matching feature is on. Define holds the pairs and SetStateChecker
 * does the attaching.
 */
using Zalvotia.Ics.SafetyGroup.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.SafetyGroup.Permissions;

public class SafetyGroupPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        // SafetyActivities is named twice, once with EnableSafetyActivities and once with
        // SafetyActivities, so its permissions get one checker from each call.
        SetStateChecker(context, "Fire", Features.SafetyGroupFeatures.EnableFire);
        SetStateChecker(context, "SafetyActivities", Features.SafetyGroupFeatures.EnableSafetyActivities);
        SetStateChecker(context, "IndividualCombat", Features.SafetyGroupFeatures.EnableIndividualCombat);
        SetStateChecker(context, "SafetyInspection", Features.SafetyGroupFeatures.EnableSafetyInspection);
        SetStateChecker(context, "EquipmentEE", Features.SafetyGroupFeatures.EnableEquipmentEE);
        SetStateChecker(context, "Ics.BridgeEM", Features.SafetyGroupFeatures.BridgeEM);
        SetStateChecker(context, "StaffManagement", Features.SafetyGroupFeatures.StaffManagement);
        SetStateChecker(context, "SafetyActivities", Features.SafetyGroupFeatures.SafetyActivities);
        SetStateChecker(context, "EquipmentManagement", Features.SafetyGroupFeatures.EquipmentManagement);
        SetStateChecker(context, "Transporter", Features.SafetyGroupFeatures.Transporter);
        SetStateChecker(context, "Structure", Features.SafetyGroupFeatures.Structure);

    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<SafetyGroupResource>(name);
    }


    /// <summary>
    /// Each call builds one checker instance and shares it across every permission in the group,
    /// child permissions included.
    /// </summary>
    private void SetStateChecker(IPermissionDefinitionContext context, string permissionGroupName, string? featureName)
    {
        var group = context.GetGroup(permissionGroupName);
        if (group != null)
        {
            var stateChecker = new SafetyGroupSimpleStateChecker(featureName);
            foreach (var permission in group.GetPermissionsWithChildren())
            {
                permission.StateCheckers.Add(stateChecker);
            }
        }
    }
}
