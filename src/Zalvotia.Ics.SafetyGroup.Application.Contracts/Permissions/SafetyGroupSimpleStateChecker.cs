/*
 * A permission state checker that reports a permission as enabled only when the feature named at
 * construction is enabled. It resolves IFeatureChecker from the context's service provider on each
 * check.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.SafetyGroup.Permissions;

public class SafetyGroupSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
{
    private readonly string? _featureName;

    public SafetyGroupSimpleStateChecker(string? featureName)
    {
        _featureName = featureName;
    }

    public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        return await context.ServiceProvider.
            GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
    }
}
