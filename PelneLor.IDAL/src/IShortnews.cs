/*
 * Declares Shortnews storage with many write variants: model-based Amend, Amenddel, Amendred,
 * Delete and Deleteid, five parameterless deletes, and list reads keyed by zid and hyid or hyid
 * alone.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IShortnews
    {

        int Create(Shortnews Proc);
        int Amend(Shortnews Proc);
        int Amenddel(Shortnews Proc);
        int Amendred(Shortnews Proc);
        int Delete(Shortnews Proc);
        int Deleteid(Shortnews Proc);
        int Deletet();
        int Deletest();
        int Deleteqt();
        int Deletey();
        int Deleteall();
        /// <summary>
        /// Filters on two column-and-value pairs at once.
        /// </summary>
        List<Shortnews> GetListByColumns(string columnName, object value, string columnName1, object value1);
        List<Shortnews> GetAll(int zid,int hyid);
        List<Shortnews> GetAllgl(int hyid);
        List<Shortnews> GetId(int id);
        List<Shortnews> GetAlltj(int zid, int hyid, string bt);
        List<Shortnews> GetAlllr(int zid, int hyid, string lr);
        List<Shortnews> GetAlltjgl(int hyid, string bt);
        List<Shortnews> GetAlllrgl(int hyid, string lr);

    }
}
