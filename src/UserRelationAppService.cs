/*
 * Abstract base for this module's application services that points localization at
 * UserRelationResource and object mapping at the application module's maps.
 */
using QuaviNia.XTime.UserRelation.Localization;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.UserRelation;

/* Inherit your application services from this class.
 */
public abstract class UserRelationAppService : ApplicationService
{
    protected UserRelationAppService()
    {
        LocalizationResource = typeof(UserRelationResource);
        ObjectMapperContext = typeof(UserRelationApplicationModule);
    }
}
