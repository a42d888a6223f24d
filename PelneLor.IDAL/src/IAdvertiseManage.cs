/*
 * Contract for AdvertiseManage records: model-based writes that return an int, and list reads by
 * an int id or over all records.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// AdvertiseManage数据层接口（SQLServerDAL.AdvertiseManage实现）
    /// </summary>
    public interface IAdvertiseManage
    {
        int Create(PelneLor.Model.AdvertiseManage Proc);
        int Delete(PelneLor.Model.AdvertiseManage Proc);
        int Amend(PelneLor.Model.AdvertiseManage Proc);
        List<PelneLor.Model.AdvertiseManage> GetId(int yx_ID);
        List<PelneLor.Model.AdvertiseManage> GetAll();
    }
}
