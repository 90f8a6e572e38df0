/*
 * Repository of ABP identity users keyed by Guid, over the AbpUsers table.
 */
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Site.User;

public interface IIdentityUserRepository : IRepository<IdentityUser, Guid>
{
}
