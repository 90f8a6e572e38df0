/*
 * Business error XTime:DataNotExists with the message "<name> does not exist.", sent as 403.
 */
using Volo.Abp;

namespace QuaviNia.XTime.Site.Exceptions;

public class DataNotExistsErrorException : BusinessException
{
    public DataNotExistsErrorException(string name)
        : base("XTime:DataNotExists", $"{name} does not exist.")
    {
    }
}
