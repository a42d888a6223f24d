/*
 * Declares WebsitePz storage with model-based create, amend and delete, and list reads; GetId
 * returns a list.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IWebsitepz
    {
        int Create(WebsitePz Proc);
        int Amend(WebsitePz Proc);
        int Delete(WebsitePz Proc);
        List<WebsitePz> GetAll();
        List<WebsitePz> GetId(int id);
    }
}
