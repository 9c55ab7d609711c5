/*
 * Tests the SafetyGroup contracts module by starting a full ABP application for each test, with
 * chosen features switched on through command-line configuration. The tests expect all feature
 * groups folded into one group with child features lifted to top level, permissions enabled only
 * under listed feature combinations, and GetAll to list the constants.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Xunit;
using Zalvotia.Ics.SafetyGroup.Features;
using Zalvotia.Ics.SafetyGroup.Permissions;

namespace Zalvotia.Ics.SafetyGroup;

public class SafetyGroupTests
{
    /// <summary>
    /// Starts the module as the example host does, with the named features on.
    /// </summary>
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(params string[] features)
    {
        var application = await AbpApplicationFactory.CreateAsync<SafetyGroupApplicationContractsModule>(options =>
        {
            // Each name becomes a true value in the Features configuration section; with no names
            // the array is empty and every feature keeps its default.
            options.Configuration.CommandLineArgs = features.Select(name => $"--Features:{name}=true").ToArray();
        });
        await application.InitializeAsync();
        return application;
    }

    [Fact]
    public async Task Module_features_and_toggles_stand_at_top_level_in_the_only_group()
    {
        using var application = await StartAsync();
        var services = application.ServiceProvider;

        // Fails if any of the seven Ics feature groups still stands beside the module's own group.
        var group = Assert.Single(services.GetRequiredService<IFeatureDefinitionManager>().GetGroups());
        Assert.Equal(SafetyGroupFeatures.GroupName, group.Name);
        // Only top-level features enter the dictionary, so finding Ics.Gas.AlarmThreshold means it
        // was lifted out of Ics.Gas.Enable's children; a duplicate name makes ToDictionary throw.
        var features = group.Features.ToDictionary(feature => feature.Name);
        Assert.Equal("false", features["Ics.Gas.Enable"].DefaultValue);
        Assert.Equal("50", features["Ics.Gas.AlarmThreshold"].DefaultValue);
        var enableFire = features[SafetyGroupFeatures.EnableFire];
        // Expects a capital False, as bool.ToString gives, unlike the Ics features' lowercase
        // false.
        Assert.Equal("False", enableFire.DefaultValue);
        // Passes in any UI culture without its own text, since lookup falls back to the resource's
        // default culture.
        Assert.Equal("Fire and gas use alarms",
            enableFire.DisplayName!.Localize(services.GetRequiredService<IStringLocalizerFactory>()).Value);
    }

    /// <summary>
    /// Rows give a permission, its expected state, then the features switched on:
    /// SafetyActivities.Records needs both of its features, and either one alone leaves it off.
    /// </summary>
    [Theory]
    [InlineData("Fire.Records.Create", false)]
    [InlineData("Fire.Records.Create", true, SafetyGroupFeatures.EnableFire)]
    [InlineData("SafetyActivities.Records", false, SafetyGroupFeatures.EnableSafetyActivities)]
    [InlineData("SafetyActivities.Records", false, SafetyGroupFeatures.SafetyActivities)]
    [InlineData("SafetyActivities.Records", true, SafetyGroupFeatures.EnableSafetyActivities, SafetyGroupFeatures.SafetyActivities)]
    [InlineData("Ics.BridgeEM.Records", false, SafetyGroupFeatures.EnableFire)]
    [InlineData("Ics.BridgeEM.Records", true, SafetyGroupFeatures.BridgeEM)]
    public async Task A_permission_is_enabled_only_when_its_features_are_on(string permissionName, bool enabled, params string[] features)
    {
        using var application = await StartAsync(features);
        var services = application.ServiceProvider;

        // Single also checks that the permission is defined exactly once across all groups.
        var permission = services.GetRequiredService<IPermissionDefinitionManager>().GetGroups()
            .SelectMany(group => group.GetPermissionsWithChildren()).Single(permission => permission.Name == permissionName);
        var stateCheckerManager = services.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
        Assert.Equal(enabled, await stateCheckerManager.IsEnabledAsync(permission));
    }

    [Fact]
    public void GetAll_returns_every_public_constant_with_the_group_name()
    {
        // Assert.Equivalent compares the items without regard to their order.
        Assert.Equivalent(new[] { SafetyGroupPermissions.GroupName, SafetyGroupPermissions.EnableFire }, SafetyGroupPermissions.GetAll());

        var features = SafetyGroupFeatures.GetAll();
        // Fourteen names, one of which is the group name.
        Assert.Equal(14, features.Length);
        Assert.Contains(SafetyGroupFeatures.GroupName, features);
        Assert.All(features, name => Assert.StartsWith("Ics.Platform.", name));
    }
}
