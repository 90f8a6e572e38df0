/*
 * Same fields as BabysCreateDto, with no id of its own.
 */
namespace QuaviNia.XTime.UserRelation.Baby.App.Dtos;

public class BabysUpdateDto : BabysCreateDto
{
}
