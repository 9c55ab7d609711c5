// Stand-in for the modules of Volo.Abp.Ddd.Application.Contracts and Volo.Abp.Authorization (not
// served here): SafetyGroup depends on them, and they have nothing to configure for it.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application { public class AbpDddApplicationContractsModule : AbpModule { } }

namespace Volo.Abp.Authorization { public class AbpAuthorizationModule : AbpModule { } }
