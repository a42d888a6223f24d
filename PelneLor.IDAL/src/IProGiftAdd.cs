/*
 * Declares Pro_Gift data access: whole-model create, delete and amend returning an int, plus reads
 * by int ID or of all rows.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Pro_Gift数据层接口（SQLServerDAL.Pro_Gift实现）
    /// </summary>
    public interface IProGiftAdd
    {
        int Create(Model.Pro_Gift Proc);
        int Delete(Model.Pro_Gift Proc);
        int Amend(Model.Pro_Gift Proc);
        List<Model.Pro_Gift> GetId(int yx_ID);
        List<Model.Pro_Gift> GetAll();
    }
}
