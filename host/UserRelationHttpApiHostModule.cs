/*
 * Combines the application and EF Core modules, adds MVC controllers, and at start-up creates the
 * database schema from the context.
 */
using QuaviNia.XTime.UserRelation.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.UserRelation;

[DependsOn(
    typeof(UserRelationApplicationModule),
    typeof(UserRelationEntityFrameworkCoreModule)
    )]
public class UserRelationHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddControllers();
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated does nothing if the database already has tables, so later model changes
        // don't reach it.
        scope.ServiceProvider.GetRequiredService<UserRelationDbContext>().Database.EnsureCreated();
    }
}
