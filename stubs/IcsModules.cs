// Stand-in for the Ics module packages (not served here): the contracts modules SafetyGroup depends
// on, the two localization resources it names, and the feature and permission groups it folds and
// gates: a feature in each feature group (Ics.Gas's with a child), and a permission with a child in
// each permission group.
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AccessControl { public class AccessControlApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.AI { public class AIApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Electric { public class ElectricApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Fire { public class FireApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Gantry { public class GantryApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Gas { public class GasApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Helmet { public class HelmetApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Monitor { public class MonitorApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.SafetyInspection { public class SafetyInspectionApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.IndividualCombat { public class IndividualCombatApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.EquipmentEE { public class EquipmentEEApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.BridgeEM { public class BridgeEMApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.StaffManagement { public class StaffManagementApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.SafetyActivities { public class SafetyActivitiesApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.EquipmentManagement { public class EquipmentManagementApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Transporter { public class TransporterApplicationContractsModule : AbpModule { } }
namespace Zalvotia.Ics.Structure { public class StructureApplicationContractsModule : AbpModule { } }

namespace Zalvotia.Ics.Transporter.Localization { public class TransporterResource { } }
namespace Zalvotia.Ics.Structure.Localization { public class StructureResource { } }

namespace Zalvotia.Ics
{
    public class IcsFeatureDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            foreach (var name in new[] { "Ics.AccessControl", "Ics.AI", "Ics.Electric", "Ics.Gantry", "Ics.Gas", "Ics.Helmet", "Ics.Monitor" })
            {
                context.AddGroup(name).AddFeature(name + ".Enable", "false");
            }

            context.GetGroupOrNull("Ics.Gas")!.Features[0].CreateChild("Ics.Gas.AlarmThreshold", "50");
        }
    }

    public class IcsPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void Define(IPermissionDefinitionContext context)
        {
            foreach (var name in new[] { "Fire", "SafetyActivities", "IndividualCombat", "SafetyInspection", "EquipmentEE",
                         "Ics.BridgeEM", "StaffManagement", "EquipmentManagement", "Transporter", "Structure" })
            {
                context.AddGroup(name).AddPermission(name + ".Records").AddChild(name + ".Records.Create");
            }
        }
    }
}
