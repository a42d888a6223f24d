/*
 * Declares storage for Pro_intePurchase rows; GetId returns a list rather than one model, and
 * PelneLor_IsIntePurchase answers for a Pro_ID value with a string.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IProintePurchase
    {
        int Create(Pro_intePurchase Proc);
        int Amend(Pro_intePurchase Proc);
        int Delete(Pro_intePurchase Proc);
        List<Pro_intePurchase> GetAll();
        List<Pro_intePurchase> GetId(int id);
        List<Pro_intePurchase> GetList(string strWhere);
        string PelneLor_IsIntePurchase(string Pro_ID);
    }
}
