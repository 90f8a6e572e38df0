/*
 * One direction of a user link; the tests expect one row per side, each with its own type.
 */
using QuaviNia.XTime.UserRelation.Enum;

namespace QuaviNia.XTime.UserRelation.User;

public class Relations
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public Guid AssociationUserId { get; set; }

    public UserRelationType RelationType { get; set; }

    public bool IsManager { get; set; }
}
