/*
 * One user linked to the profile, with their relation type.
 */
using QuaviNia.XTime.UserRelation.Enum;

namespace QuaviNia.XTime.UserRelation.Baby.App.Dtos;

public class BabysDtoUsers
{
    public Guid Id { get; set; }

    public UserRelationType Type { get; set; }
}
