// Stand-in for Volo.Abp.Validation.StringValues (not served here): the value types that describe a
// feature's value.
namespace Volo.Abp.Validation.StringValues;

public interface IStringValueType
{
}

public class ToggleStringValueType : IStringValueType
{
}
