// Stand-in for Volo.Abp.Localization (not served here): localizable strings, resources read from
// the JSON files embedded in their assembly, and a string localizer factory over those resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Localization;

public record LocalizableString(Type ResourceType, string Name)
{
    public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);

    public LocalizedString Localize(IStringLocalizerFactory stringLocalizerFactory) =>
        stringLocalizerFactory.Create(ResourceType)[Name];
}

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Add<TResource>(string defaultCultureName)
    {
        var resource = new LocalizationResource(typeof(TResource), defaultCultureName);
        Add(typeof(TResource), resource);
        return resource;
    }
}

public record LocalizationResource(Type ResourceType, string DefaultCultureName)
{
    /// <summary>
    /// Texts by culture name, then by key.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Texts { get; } = new();

    /// <summary>
    /// Reads every JSON file embedded under the path in the resource's assembly, where the path's
    /// folders stand as dots in the embedded names: {"culture": "en", "texts": {"key": "text"}}.
    /// </summary>
    public LocalizationResource AddVirtualJson(string virtualPath)
    {
        var folder = "." + virtualPath.Trim('/').Replace('/', '.') + ".";
        var assembly = ResourceType.Assembly;
        foreach (var name in assembly.GetManifestResourceNames().Where(n => n.Contains(folder) && n.EndsWith(".json")))
        {
            using var json = JsonDocument.Parse(assembly.GetManifestResourceStream(name)!);
            Texts[json.RootElement.GetProperty("culture").GetString()!] =
                json.RootElement.GetProperty("texts").Deserialize<Dictionary<string, string>>()!;
        }

        return this;
    }
}

/// <summary>
/// Gives the text of the current UI culture, else of the resource's default culture, else the key.
/// </summary>
public class AbpStringLocalizerFactory(IOptions<AbpLocalizationOptions> options) : IStringLocalizerFactory, ITransientDependency
{
    public IStringLocalizer Create(Type resourceSource) =>
        new ResourceStringLocalizer(options.Value.Resources.GetValueOrDefault(resourceSource));

    public IStringLocalizer Create(string baseName, string location) => throw new NotSupportedException();

    private class ResourceStringLocalizer(LocalizationResource? resource) : IStringLocalizer
    {
        public LocalizedString this[string name] =>
            Find(name) is { } text ? new(name, text) : new(name, name, resourceNotFound: true);

        public LocalizedString this[string name, params object[] arguments] => throw new NotSupportedException();

        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => throw new NotSupportedException();

        private string? Find(string name) => resource == null ? null :
            new[] { CultureInfo.CurrentUICulture.Name, resource.DefaultCultureName }
                .Select(culture => resource.Texts.GetValueOrDefault(culture)?.GetValueOrDefault(name))
                .FirstOrDefault(text => text != null);
    }
}
