using Volo.Abp.Modularity;

namespace QuaviNia.XTime.UserRelation;

/// <summary>
/// Empty ABP module; the EF Core module depends on it.
/// </summary>
public class UserRelationDomainModule : AbpModule
{
}
