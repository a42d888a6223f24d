/*
 * Declares WebsiteInfo storage; GetModel takes no arguments and returns one record, while GetId
 * returns a list.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IWebsiteInfo
    {
        int Create(WebsiteInfo Proc);
        int Amend(WebsiteInfo Proc);
        int Delete(WebsiteInfo Proc);
        List<WebsiteInfo> GetAll();
        WebsiteInfo GetModel();
        List<WebsiteInfo> GetId(int id);


    }
}
