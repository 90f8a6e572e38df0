/*
 * Carries back the id of the created or updated profile.
 */
namespace QuaviNia.XTime.UserRelation.Baby.App.Dtos;

public class BabysCreateResponseDto
{
    public Guid Id { get; set; }
}
