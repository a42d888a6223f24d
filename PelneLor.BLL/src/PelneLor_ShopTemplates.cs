/*
 * Forwards shop template operations to an IYXShop_ShopTemplates and returns each result unchanged.
 * Edits come as three Amend overloads: a whole model, one column chosen by int id, or one column
 * chosen by a string condition.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;
namespace PelneLor.BLL
{
    public class PelneLor_ShopTemplates
    {
        private readonly IYXShop_ShopTemplates st = DataAccess.CreateShopTemplates();
        public int Create(PelneLor.Model.PelneLor_ShopTemplates mo)
        {
            return st.Create(mo);
        }
        public int Amend(PelneLor.Model.PelneLor_ShopTemplates mo)//编辑
        {
            return st.Amend(mo);
        }
        /// <summary>
        /// Chosen when the first argument is an int, as in Amend(3, col, v); a string first
        /// argument goes to the condition overload below.
        /// </summary>
        public int Amend(int id, string columnName, object value)//编辑
        {
            return st.Amend(id, columnName, value);
        }

        public int Delect(PelneLor.Model.PelneLor_ShopTemplates mo)
        {
            return st.Delete(mo);
        }

        public List<PelneLor.Model.PelneLor_ShopTemplates> GetListByColumn(string columnName, object value)
        {
            return st.GetListByColumn(columnName, value);
        }

        /// <summary>
        /// The condition string, column name and value reach the data layer unchanged.
        /// </summary>
        public int Amend(string condition, string columnName, object value)
        {
            return st.Amend(condition, columnName, value);
        }
        public List<PelneLor.Model.PelneLor_ShopTemplates> GetListByColumn()
        {
            // This no-argument overload passes no filter to the data layer.
            return st.GetListByColumn();
        }

    }
}
