/*
 * Repository of profile-user links keyed by Guid; EfCoreBabyUsersRepository implements it.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.UserRelation.Baby;

public interface IBabyUsersRepository : IRepository<BabyUsers, Guid>
{
}
