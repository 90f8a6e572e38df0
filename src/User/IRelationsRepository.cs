/*
 * Repository of Relations rows keyed by Guid.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.UserRelation.User;

public interface IRelationsRepository : IRepository<Relations, Guid>
{
}
