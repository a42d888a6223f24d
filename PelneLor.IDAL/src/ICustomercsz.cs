/*
 * Contract for Customercsz records: model-based writes that return an int, and list reads by an
 * int id, by four strings through Getwt, or over all records.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// Customercsz数据层接口（SQLServerDAL.Customercsz实现）
    /// </summary>
    public interface ICustomercsz
    {
        int Create(Model.Customercsz Proc);
        int Delete(Model.Customercsz Proc);
        int Amend(Model.Customercsz Proc);
        System.Collections.Generic.List<Model.Customercsz> GetId(int yx_ID);
        System.Collections.Generic.List<Model.Customercsz> Getwt(string wone, string wtwo, string hdone, string hdtwo);
        System.Collections.Generic.List<Model.Customercsz> GetAll();
    }
}
