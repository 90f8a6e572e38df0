/*
 * Builds an unsaved Relations row for one direction of a link. Id stays empty until EF Core
 * assigns one, and the caller saves the row.
 */
using QuaviNia.XTime.UserRelation.Enum;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.UserRelation.User.Manager;

public class RelationsManager : ITransientDependency
{
    public Task<Relations> CreateAsync(Guid userId, Guid associationUserId, UserRelationType relationType, bool isManager)
    {
        return Task.FromResult(new Relations
        {
            UserId = userId,
            AssociationUserId = associationUserId,
            RelationType = relationType,
            IsManager = isManager
        });
    }
}
