/*
 * Holds a data-access object from the factory but exposes no method that uses it.
 */
using PelneLor.DALFactory; 
using PelneLor.Model;
using PelneLor.IDAL;

namespace PelneLor.BLL
{
    /// <summary>
    /// 动态标签表
    /// </summary>
    public class DynamicTag
    {
        private readonly IDynamicTag dal = DataAccess.CreateDynamicTag();

   
    }
}
