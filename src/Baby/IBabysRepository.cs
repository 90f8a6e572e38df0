/*
 * Repository of Babys keyed by Guid, backed by EfCoreBabysRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.UserRelation.Baby;

public interface IBabysRepository : IRepository<Babys, Guid>
{
}
