/*
 * Declares ShortcutNav storage, including an Exists check on a whole model, where-string and
 * parID-based lists, and a paged read that takes its where string last.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    public interface IShortcutNav
    {
        #region  基本方法

        bool Exists(ShortcutNav model);
        int Add(ShortcutNav model);
        int Update(ShortcutNav model);
        int Delete(int id);
        ShortcutNav GetModel(int id);
        List<ShortcutNav> GetList(string strWhere);
        List<ShortcutNav> GetList(int parID,bool bl);
        List<ShortcutNav> GetPages(int pageIndex, int pageSize, out int pageRecords, out int pageCount, string whereStr);
        /// <summary>
        /// This Update overload takes an id list string and returns bool, unlike the model
        /// overload's int.
        /// </summary>
        bool Update(string idList);
        #endregion

    }
}
