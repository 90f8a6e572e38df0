/*
 * Empty ABP module with no services or settings of its own.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.UserRelation;

public class UserRelationApplicationContractsModule : AbpModule
{
}
