/*
 * Empty type with no members; anything that uses it relies on the type alone.
 */
namespace QuaviNia.XTime.UserRelation.Localization;

public class UserRelationResource
{
}
