// Stand-in for ABP's ApplicationService and IApplicationService (Volo.Abp.Ddd.Application, not served):
// the members this module calls. AbpDddApplicationModule sets ObjectMapper and CurrentUser.
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Users;

namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    public IObjectMapper ObjectMapper { get; set; }

    public ICurrentUser CurrentUser { get; set; }

    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }
}
