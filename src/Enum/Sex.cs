/*
 * Sex values: Male is 0 and Female is 1, and query strings bind either name.
 */
namespace QuaviNia.XTime.Enum;

public enum Sex
{
    Male,
    Female
}
