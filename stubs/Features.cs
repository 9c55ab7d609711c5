// Stand-in for Volo.Abp.Features (not served here): feature groups defined by every registered
// provider, and a checker that reads a feature's value from configuration, where the host's feature
// management would keep it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features;

public interface IFeatureDefinitionProvider
{
    void Define(IFeatureDefinitionContext context);
}

public abstract class FeatureDefinitionProvider : IFeatureDefinitionProvider, ITransientDependency
{
    public abstract void Define(IFeatureDefinitionContext context);
}

public interface IFeatureDefinitionContext
{
    FeatureGroupDefinition AddGroup(string name, LocalizableString? displayName = null);

    FeatureGroupDefinition? GetGroupOrNull(string name);

    void RemoveGroup(string name);
}

public record FeatureGroupDefinition(string Name, LocalizableString? DisplayName)
{
    public List<FeatureDefinition> Features { get; } = new();

    public FeatureDefinition AddFeature(string name, string? defaultValue = null, LocalizableString? displayName = null,
        LocalizableString? description = null, IStringValueType? valueType = null, bool isVisibleToClients = true,
        bool isAvailableToHost = true)
    {
        var feature = new FeatureDefinition(name, defaultValue, displayName, description, valueType, isVisibleToClients, isAvailableToHost);
        Features.Add(feature);
        return feature;
    }

    public List<FeatureDefinition> GetFeaturesWithChildren() => WithChildren(Features).ToList();

    private static IEnumerable<FeatureDefinition> WithChildren(IEnumerable<FeatureDefinition> features) =>
        features.SelectMany(feature => WithChildren(feature.Children).Prepend(feature));
}

public record FeatureDefinition(string Name, string? DefaultValue = null, LocalizableString? DisplayName = null,
    LocalizableString? Description = null, IStringValueType? ValueType = null, bool IsVisibleToClients = true,
    bool IsAvailableToHost = true)
{
    public List<FeatureDefinition> Children { get; } = new();

    public FeatureDefinition CreateChild(string name, string? defaultValue = null)
    {
        var child = new FeatureDefinition(name, defaultValue);
        Children.Add(child);
        return child;
    }
}

public interface IFeatureDefinitionManager
{
    IReadOnlyList<FeatureGroupDefinition> GetGroups();

    FeatureDefinition? GetOrNull(string name);
}

/// <summary>
/// Runs every registered provider once, in registration order, which follows the module order.
/// </summary>
public class FeatureDefinitionManager : IFeatureDefinitionManager, IFeatureDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, FeatureGroupDefinition> _groups = new();

    public FeatureDefinitionManager(IEnumerable<IFeatureDefinitionProvider> providers)
    {
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
    }

    public IReadOnlyList<FeatureGroupDefinition> GetGroups() => _groups.Values.ToList();

    public FeatureDefinition? GetOrNull(string name) =>
        _groups.Values.SelectMany(group => group.GetFeaturesWithChildren()).FirstOrDefault(feature => feature.Name == name);

    FeatureGroupDefinition IFeatureDefinitionContext.AddGroup(string name, LocalizableString? displayName)
    {
        var group = new FeatureGroupDefinition(name, displayName);
        // A duplicate group name throws ArgumentException here, unlike ABP's definition context,
        // which throws an AbpException naming the existing group.
        _groups.Add(name, group);
        return group;
    }

    FeatureGroupDefinition? IFeatureDefinitionContext.GetGroupOrNull(string name) => _groups.GetValueOrDefault(name);

    void IFeatureDefinitionContext.RemoveGroup(string name) => _groups.Remove(name);
}

public interface IFeatureChecker
{
    Task<bool> IsEnabledAsync(string name);
}

public class FeatureChecker(IFeatureDefinitionManager featureDefinitionManager, IConfiguration configuration)
    : IFeatureChecker, ITransientDependency
{
    public Task<bool> IsEnabledAsync(string name)
    {
        var feature = featureDefinitionManager.GetOrNull(name) ?? throw new AbpException("Undefined feature: " + name);
        var value = configuration["Features:" + name] ?? feature.DefaultValue;
        // Any text other than true in any case, such as 50, gives false in this stub, while ABP's
        // checker gives false only for an empty value and otherwise parses a boolean, throwing on
        // text like 50.
        return Task.FromResult(string.Equals(value, "true", StringComparison.OrdinalIgnoreCase));
    }
}
