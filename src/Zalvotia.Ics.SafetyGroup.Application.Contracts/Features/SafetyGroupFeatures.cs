using Volo.Abp.Reflection;

namespace Zalvotia.Ics.SafetyGroup.Features;

public class SafetyGroupFeatures
{
    /// <summary>
    /// Every feature name below starts with this prefix, e.g. EnableFire becomes
    /// "Ics.Platform.EnableFire".
    /// </summary>
    private const string _prefix = "Ics.Platform";

    /// <summary>
    /// SafetyGroup 默认工作空间功能组
    /// </summary>
    public const string GroupName = _prefix + ".SafetyGroup";

    /// <summary>
    /// 用火用气报警
    /// </summary>
    public const string EnableFire = _prefix + ".EnableFire";

    /// <summary>
    /// 安全活动
    /// </summary>
    public const string EnableSafetyActivities = _prefix + ".EnableSafetyActivities";

    /// <summary>
    /// 单兵作战
    /// </summary>
    public const string EnableIndividualCombat = _prefix + ".EnableIndividualCombat";

    /// <summary>
    /// 安全检查
    /// </summary>
    public const string EnableSafetyInspection = _prefix + ".EnableSafetyInspection";

    /// <summary>
    /// 隧道可燃气报警
    /// </summary>
    public const string EnableTunnelGas = _prefix + ".EnableTunnelGas";

    /// <summary>
    /// UWB 精准定位
    /// </summary>
    public const string EnableUwb = _prefix + ".EnableUwb";

    /// <summary>
    /// 电器设备管理
    /// </summary>
    public const string EnableEquipmentEE = _prefix + ".EnableEquipmentEE";


    /// <summary>
    /// 特种重卡车
    /// </summary>
    public const string BridgeEM = _prefix + ".BridgeEM";

    /// <summary>
    /// 人员管理
    /// </summary>
    public const string StaffManagement = _prefix + ".StaffManagement";

    /// <summary>
    /// 安全活动
    /// </summary>
    public const string SafetyActivities = _prefix + ".SafetyActivities";

    /// <summary>
    /// 设备管理
    /// </summary>
    public const string EquipmentManagement = _prefix + ".EquipmentManagement";

    /// <summary>
    /// 运输车
    /// </summary>
    public const string Transporter = _prefix + ".Transporter";

    /// <summary>
    /// 构建物
    /// </summary>
    public const string Structure = _prefix + ".Structure";

    /// <summary>
    /// Returns every public constant by reflection, GroupName included, so callers get a group name
    /// mixed in with the feature names.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(SafetyGroupFeatures));
    }

}
