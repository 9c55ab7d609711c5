// Stand-in for Volo.Abp.Authorization.Permissions (not served here): permission groups defined by
// every registered provider, each permission carrying its state checkers.
using System.Collections.Generic;
using System.Linq;
using Volo.Abp.DependencyInjection;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionDefinitionProvider
{
    void Define(IPermissionDefinitionContext context);
}

public abstract class PermissionDefinitionProvider : IPermissionDefinitionProvider, ITransientDependency
{
    public abstract void Define(IPermissionDefinitionContext context);
}

public interface IPermissionDefinitionContext
{
    PermissionGroupDefinition AddGroup(string name);

    /// <summary>
    /// Returns null for a group that no provider defined.
    /// </summary>
    PermissionGroupDefinition? GetGroup(string name);
}

public record PermissionGroupDefinition(string Name)
{
    public List<PermissionDefinition> Permissions { get; } = new();

    public PermissionDefinition AddPermission(string name)
    {
        var permission = new PermissionDefinition(name);
        Permissions.Add(permission);
        return permission;
    }

    public List<PermissionDefinition> GetPermissionsWithChildren() => WithChildren(Permissions).ToList();

    private static IEnumerable<PermissionDefinition> WithChildren(IEnumerable<PermissionDefinition> permissions) =>
        permissions.SelectMany(permission => WithChildren(permission.Children).Prepend(permission));
}

public record PermissionDefinition(string Name) : IHasSimpleStateCheckers<PermissionDefinition>
{
    public List<PermissionDefinition> Children { get; } = new();

    public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

    public PermissionDefinition AddChild(string name)
    {
        var child = new PermissionDefinition(name);
        Children.Add(child);
        return child;
    }
}

public interface IPermissionDefinitionManager
{
    IReadOnlyList<PermissionGroupDefinition> GetGroups();
}

/// <summary>
/// Runs every registered provider once, in registration order, which follows the module order.
/// </summary>
public class PermissionDefinitionManager : IPermissionDefinitionManager, IPermissionDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, PermissionGroupDefinition> _groups = new();

    public PermissionDefinitionManager(IEnumerable<IPermissionDefinitionProvider> providers)
    {
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
    }

    public IReadOnlyList<PermissionGroupDefinition> GetGroups() => _groups.Values.ToList();

    PermissionGroupDefinition IPermissionDefinitionContext.AddGroup(string name)
    {
        var group = new PermissionGroupDefinition(name);
        _groups.Add(name, group);
        return group;
    }

    /// <summary>
    /// An undefined group gives null in this stub, unlike ABP, whose GetGroup throws an
    /// AbpException and which returns null only from GetGroupOrNull.
    /// </summary>
    PermissionGroupDefinition? IPermissionDefinitionContext.GetGroup(string name) => _groups.GetValueOrDefault(name);
}
