/*
 * ABP module for the user-relation application layer, loaded after the domain, contracts, DDD
 * application, AutoMapper and site modules; it registers AutoMapper as this module's object
 * mapper.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.UserRelation;

[DependsOn(
    typeof(UserRelationDomainModule),
    typeof(UserRelationApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule),
    typeof(SiteApplicationModule)
    )] 
public class UserRelationApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<UserRelationApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // Adds the Profile classes from this module's assembly; validate: false skips
            // configuration validation at startup.
            options.AddMaps<UserRelationApplicationModule>(validate: false);
        });
    }
}
