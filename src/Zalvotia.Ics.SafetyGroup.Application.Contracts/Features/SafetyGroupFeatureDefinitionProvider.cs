/*
 * Builds the SafetyGroup feature group in two steps: it first pulls seven feature groups defined
 * elsewhere out of the definition context and re-homes their features under SafetyGroup, then adds
 * thirteen toggle features of its own. Every feature that ends up in the group is available to the
 * host and visible to clients. Define drives the work and MoveToSafetyGroup does the re-homing.
 * The two L helpers build display names, either from this module's resource or from another named
 * resource.
 */
using Zalvotia.Ics.SafetyGroup.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.SafetyGroup.Features;

public class SafetyGroupFeatureDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        var safetyGroup = context.AddGroup(SafetyGroupFeatures.GroupName, L("Feature:SafetyGroup"));

        // Names of groups defined elsewhere whose features are merged into this group; a name with
        // no matching group in the context at this point is skipped.
        var zalvotiaicFeatures = new[]
        {
            "Ics.AccessControl",
            "Ics.AI",
            "Ics.Electric",
            "Ics.Gantry",
            "Ics.Gas",
            "Ics.Helmet",
            "Ics.Monitor"
        };

        foreach (var feature in zalvotiaicFeatures)
        {
            // The moves run before the new toggles are added, and they only see groups already
            // present in the context when Define runs.
            MoveToSafetyGroup(context, safetyGroup, feature);
        }
        // false.ToString() gives "False", so each toggle is off unless a stored feature value
        // turns it on.
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableFire, false.ToString(), L("Feature:EnableFire"),
            L("Feature:EnableFireDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients:true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableSafetyActivities, false.ToString(), L("Feature:EnableSafetyActivities"),
            L("Feature:EnableSafetyActivitiesDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableIndividualCombat, false.ToString(), L("Feature:EnableIndividualCombat"),
            L("Feature:EnableIndividualCombatDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableTunnelGas, false.ToString(), L("Feature:EnableTunnelGas"),
            L("Feature:EnableTunnelGasDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableSafetyInspection, false.ToString(), L("Feature:EnableSafetyInspection"),
            L("Feature:EnableSafetyInspectionDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableUwb, false.ToString(), L("Feature:EnableUwb"),
            L("Feature:EnableUwbDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EnableEquipmentEE, false.ToString(), L("Feature:EnableEquipmentEE"),
            L("Feature:EnableEquipmentEEDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);

        safetyGroup.AddFeature(SafetyGroupFeatures.BridgeEM, false.ToString(), L("Feature:BridgeEM"), L("Feature:BridgeEMDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.StaffManagement, false.ToString(), L("Feature:StaffManagement"), L("Feature:StaffManagementDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.SafetyActivities, false.ToString(), L("Feature:SafetyActivities"), L("Feature:SafetyActivitiesDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.EquipmentManagement, false.ToString(), L("Feature:EquipmentManagement"), L("Feature:EquipmentManagementDescription"), new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        // Transporter and Structure take their display names from their own modules' resources and
        // have no description.
        safetyGroup.AddFeature(SafetyGroupFeatures.Transporter, false.ToString(), L<Transporter.Localization.TransporterResource>("Transporter"), null, new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
        safetyGroup.AddFeature(SafetyGroupFeatures.Structure, false.ToString(), L<Structure.Localization.StructureResource>("Structure"), null, new ToggleStringValueType(), isAvailableToHost: true, isVisibleToClients: true);
    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<SafetyGroupResource>(name);
    }

    /// <summary>
    /// Works like L but looks the key up in the given resource type, for names owned by other
    /// modules.
    /// </summary>
    private static LocalizableString L<TResource>(string name)
    {
        return LocalizableString.Create<TResource>(name);
    }

    /// <summary>
    /// Removes the named group and re-adds each of its features, children included, as top-level
    /// features of the target group. It keeps name, default value, display name, description and
    /// value type, but forces host availability and client visibility on. Parent-child links are
    /// not carried over, so a group holding one parent and one child yields two flat features under
    /// SafetyGroup.
    /// </summary>
    private void MoveToSafetyGroup(IFeatureDefinitionContext context, FeatureGroupDefinition group, string name)
    {
        var featureGroup = context.GetGroupOrNull(name);
        if (featureGroup != null)
        {
            // Removing the group drops its own definitions, so each moved feature name is defined
            // only under the target group.
            context.RemoveGroup(name);
            foreach (var feature in featureGroup.GetFeaturesWithChildren())
            {
                group.AddFeature(feature.Name, feature.DefaultValue, feature.DisplayName, feature.Description,
                   feature.ValueType, isAvailableToHost: true, isVisibleToClients: true);
            }
        }
    }
}
