// Stand-in for ABP's AbpDddApplicationModule (Volo.Abp.Ddd.Application, not served). ABP hands each
// application service its object mapper and current user by property injection; here the module wraps
// the application services' registrations so that the container sets them.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Users;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddHttpContextAccessor();
    }

    public override void PostConfigureServices(ServiceConfigurationContext context)
    {
        var services = context.Services;
        for (var i = 0; i < services.Count; i++)
        {
            var descriptor = services[i];
            var implementationType = descriptor.IsKeyedService ? null : descriptor.ImplementationType;
            if (implementationType == null || !typeof(ApplicationService).IsAssignableFrom(implementationType))
            {
                continue;
            }

            services[i] = ServiceDescriptor.Describe(descriptor.ServiceType, serviceProvider =>
            {
                var service = (ApplicationService)ActivatorUtilities.CreateInstance(serviceProvider, implementationType);
                service.ObjectMapper = serviceProvider.GetRequiredService<IObjectMapper>();
                service.CurrentUser = serviceProvider.GetRequiredService<ICurrentUser>();
                return service;
            }, descriptor.Lifetime);
        }
    }
}
