/*
 * Declares the module for the SafetyGroup application contracts. The first DependsOn brings in
 * this module's domain-shared layer along with ABP's application-contracts and authorization
 * modules. The second brings in the contracts module of each feature area gathered under
 * SafetyGroup. Because these are listed as dependencies, ABP loads those modules before this one,
 * so their feature and permission definitions are registered together with the providers declared
 * here, which move those features and gate those permissions.
 */
using Zalvotia.Ics.AccessControl;
using Zalvotia.Ics.AI;
using Zalvotia.Ics.BridgeEM;
using Zalvotia.Ics.Electric;
using Zalvotia.Ics.EquipmentEE;
using Zalvotia.Ics.EquipmentManagement;
using Zalvotia.Ics.Fire;
using Zalvotia.Ics.Gantry;
using Zalvotia.Ics.Gas;
using Zalvotia.Ics.Helmet;
using Zalvotia.Ics.IndividualCombat;
using Zalvotia.Ics.Monitor;
using Zalvotia.Ics.SafetyActivities;
using Zalvotia.Ics.SafetyInspection;
using Zalvotia.Ics.StaffManagement;
using Zalvotia.Ics.Structure;
using Zalvotia.Ics.Transporter;
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SafetyGroup;

[DependsOn(
    typeof(SafetyGroupDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule)
)]
[DependsOn(
    typeof(AccessControlApplicationContractsModule),
    typeof(AIApplicationContractsModule),
    typeof(ElectricApplicationContractsModule),
    typeof(FireApplicationContractsModule),
    typeof(GantryApplicationContractsModule),
    typeof(GasApplicationContractsModule),
    typeof(HelmetApplicationContractsModule),
    typeof(MonitorApplicationContractsModule),
    typeof(SafetyInspectionApplicationContractsModule),
    typeof(IndividualCombatApplicationContractsModule),
    typeof(EquipmentEEApplicationContractsModule),
    typeof(BridgeEMApplicationContractsModule),
    typeof(StaffManagementApplicationContractsModule),
    typeof(SafetyActivitiesApplicationContractsModule),
    typeof(EquipmentManagementApplicationContractsModule),
    typeof(TransporterApplicationContractsModule),
    typeof(StructureApplicationContractsModule)
)]
public class SafetyGroupApplicationContractsModule : AbpModule
{
}
