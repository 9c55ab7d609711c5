// The host's part: starts the module, then prints its feature groups and its permissions' states.
// Feature values come as arguments, e.g. --Features:Ics.Platform.EnableFire=true
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Zalvotia.Ics.SafetyGroup;

// InitializeAsync must finish before the service provider is used, and ShutdownAsync closes the
// run at the end; the using then disposes the application.
using var application = await AbpApplicationFactory.CreateAsync<SafetyGroupApplicationContractsModule>(options =>
{
    options.Configuration.CommandLineArgs = args;
});
await application.InitializeAsync();
var services = application.ServiceProvider;

var localizerFactory = services.GetRequiredService<IStringLocalizerFactory>();
foreach (var group in services.GetRequiredService<IFeatureDefinitionManager>().GetGroups())
{
    // DisplayName may be null, and then only the group name prints; a text with no translation
    // prints its key.
    Console.WriteLine($"Feature group {group.Name}: {group.DisplayName?.Localize(localizerFactory)}");
    foreach (var feature in group.GetFeaturesWithChildren())
    {
        // Features come flattened depth first, each child right after its parent, so children
        // print at the same indent as top-level features.
        Console.WriteLine($"  {feature.Name} = {feature.DefaultValue}: {feature.DisplayName?.Localize(localizerFactory)}");
    }
}

var stateCheckerManager = services.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
foreach (var group in services.GetRequiredService<IPermissionDefinitionManager>().GetGroups())
{
    Console.WriteLine($"Permission group {group.Name}");
    foreach (var permission in group.GetPermissionsWithChildren())
    {
        // Each permission is asked once, children included, so its state follows the feature
        // values given as arguments.
        var state = await stateCheckerManager.IsEnabledAsync(permission) ? "enabled" : "disabled";
        Console.WriteLine($"  {permission.Name}: {state}");
    }
}

await application.ShutdownAsync();
