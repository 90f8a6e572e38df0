/*
 * Links the caller to AssociationUserId. The tests expect UserSex to choose the reverse type, for
 * example Father gives Son or Daughter.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.UserRelation.Enum;

namespace QuaviNia.XTime.UserRelation.User.App.Dtos;

public class RelationsCreateRequestDto
{
    public Guid AssociationUserId { get; set; }

    public UserRelationType RelationType { get; set; }

    public bool IsManager { get; set; }

    public Sex UserSex { get; set; }
}
