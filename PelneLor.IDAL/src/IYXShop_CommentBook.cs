/*
 * Declares PelneLor_CommentBook storage; GetModel and GetModelByClssID both return lists, the
 * first keyed by an int CF_ID and the second by a string classID.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IYXShop_CommentBook
    {
        int Create(PelneLor.Model.PelneLor_CommentBook cb);
        int Amend(PelneLor.Model.PelneLor_CommentBook cb);
        int Delete(PelneLor.Model.PelneLor_CommentBook cb);
        List<PelneLor.Model.PelneLor_CommentBook> GetModel(int CF_ID);
        List<PelneLor.Model.PelneLor_CommentBook> GetAll();
        List<PelneLor.Model.PelneLor_CommentBook> GetModelByClssID(string classID);


    }
}
