/*
 * The caller's own profile: create fields plus id, owner and linked users.
 */
namespace QuaviNia.XTime.UserRelation.Baby.App.Dtos;

public class BabysDto : BabysCreateDto
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public List<BabysDtoUsers> Users { get; set; } = new();
}
