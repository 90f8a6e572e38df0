/*
 * Links a user to a profile with a relation type.
 */
using QuaviNia.XTime.UserRelation.Enum;

namespace QuaviNia.XTime.UserRelation.Baby;

public class BabyUsers
{
    public Guid Id { get; set; }

    public Guid BabyId { get; set; }

    public Guid UserId { get; set; }

    public UserRelationType Type { get; set; }
}
