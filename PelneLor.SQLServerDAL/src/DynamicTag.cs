/*
 * Implements IDynamicTag for the SQL Server layer with only a parameterless constructor.
 */
using PelneLor.IDAL;

namespace PelneLor.SQLServerDAL
{
    public class DynamicTag:IDynamicTag
    {
        public DynamicTag() { }
    }
}
