/*
 * Forwards UserInfoNote records to an IUserInfoNote from the DataAccess factory and returns each
 * result unchanged. Deletion works either by model or by a string handed to Deletetj.
 */
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class UserInfoNote
    {
        /// <summary>
        /// Instance field: the factory is called once per object.
        /// </summary>
        private IUserInfoNote CO = DataAccess.CreateUserInfoNote();
       
        public int Create(PelneLor.Model.UserInfoNote mo)
        {
            return CO.Create(mo);
        }
        public int Amend(PelneLor.Model.UserInfoNote mo)//编辑
        {
            return CO.Amend(mo);
        }

        public int Delect(PelneLor.Model.UserInfoNote mo)
        {
            return CO.Delete(mo);
        }

        public int Delecttj(string strdel)
        {
            // Forwards the string unchanged to IUserInfoNote.Deletetj and returns its int.
            return CO.Deletetj(strdel);
        }
        public List<PelneLor.Model.UserInfoNote> GetAll()
        {
            return CO.GetAll();
        }

        public List<PelneLor.Model.UserInfoNote> GetList(string strWhere)
        {
            // strWhere goes through with no checks here.
            return CO.GetList(strWhere);
        }
        public List<PelneLor.Model.UserInfoNote> GetListByColumn(string columnName, object value)
        {
            return CO.GetListByColumn(columnName, value);
        }
    }
}
