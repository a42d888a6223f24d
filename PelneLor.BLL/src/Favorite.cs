/*
 * Gives callers create, delete and filtered reads of Favorite records by forwarding each call to
 * an IFavorite from the DataAccess factory. The filtered reads are overloads taking one, two or
 * three column-name and value pairs, which are passed on in the same order.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class Favorite
    {
        private IFavorite CO = DataAccess.CreateFavorite();
     
        public int Create(PelneLor.Model.Favorite mf)
        {
            return CO.Create(mf);
        }
        /// <summary>
        /// Named Delect here, but it calls IFavorite.Delete with the whole model.
        /// </summary>
        public int Delect(PelneLor.Model.Favorite mf)
        {
            return CO.Delete(mf);
        }
        public List<PelneLor.Model.Favorite> GetAll()
        {
            return CO.GetAll();
        }
        public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);

        }

        /// <summary>
        /// The compiler picks the overload by argument count: four arguments select this two-pair
        /// form and six select the three-pair form below.
        /// </summary>
        public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1)
        {
            return CO.GetListByColumn(columnName, value, columnName1, value1);

        }
        public List<PelneLor.Model.Favorite> GetListByColumn(string columnName, object value, string columnName1, object value1, string columnName2, object value2)
        {
            return CO.GetListByColumn(columnName, value, columnName1, value1, columnName2, value2);

        }
    }
}
