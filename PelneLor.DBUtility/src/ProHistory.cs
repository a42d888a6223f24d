/*
 * Empty class with only a parameterless constructor; it holds no data.
 */
namespace PelneLor.DBUtility
{
    public class ProHistory
    {
        public ProHistory()
        {
        }
    }
}
