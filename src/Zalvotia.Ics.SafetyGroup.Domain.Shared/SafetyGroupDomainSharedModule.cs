using Zalvotia.Ics.SafetyGroup.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SafetyGroup;

/// <summary>
/// Registers this module's localization resource. It stays out of the contracts assembly: ABP
/// registers a module's assembly when it first meets the module, and this one comes before the Ics
/// modules, so the contracts' providers would otherwise run before the groups they move and gate.
/// </summary>
public class SafetyGroupDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources.Add<SafetyGroupResource>("en").AddVirtualJson("/Localization/SafetyGroup");
        });
    }
}
