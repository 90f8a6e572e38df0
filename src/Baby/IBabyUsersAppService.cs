/*
 * Application-service contract for profile users, with no operations declared.
 */
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.UserRelation.Baby;

public interface IBabyUsersAppService : IApplicationService
{
}
