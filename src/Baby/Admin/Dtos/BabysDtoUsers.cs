/*
 * One user linked to a profile, by user id and relation type.
 */
using QuaviNia.XTime.UserRelation.Enum;

namespace QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;

public class BabysDtoUsers
{
    public UserRelationType Type { get; set; }

    public Guid UserId { get; set; }
}
