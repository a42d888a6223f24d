/*
 * Declares MailEstablish data access. Create, delete and amend take a whole model and return an
 * int, and two list reads return either the matches for an int ID or all records.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// MailEstablish数据层接口（SQLServerDAL.MailEstablish实现）
    /// </summary>
    public interface IMailEstablish
    {
        int Create(Model.MailEstablish Proc);
        int Delete(Model.MailEstablish Proc);
        int Amend(Model.MailEstablish Proc);
        List<Model.MailEstablish> GetId(int yx_ID);
        List<Model.MailEstablish> GetAll();
    }
}
