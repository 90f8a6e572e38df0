/*
 * Registers the context on SQLite with the Default connection string, read from configuration
 * through the service provider, so a test override of ConnectionStrings:Default applies.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.UserRelation.EntityFrameworkCore;

[DependsOn(typeof(UserRelationDomainModule))]
public class UserRelationEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<UserRelationDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }
}
