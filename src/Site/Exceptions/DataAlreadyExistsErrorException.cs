/*
 * Business error with code XTime:DataAlreadyExists and the message "<name> already exists.";
 * Program.cs answers it with 403.
 */
using Volo.Abp;

namespace QuaviNia.XTime.Site.Exceptions;

public class DataAlreadyExistsErrorException : BusinessException
{
    public DataAlreadyExistsErrorException(string name)
        : base("XTime:DataAlreadyExists", $"{name} already exists.")
    {
    }
}
