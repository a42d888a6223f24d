/*
 * Declares Promotion storage; deletes go by id, and GetById returns a list rather than one
 * Promotion.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IPromotion
    {
        int Create(Promotion prom);
        int Amend(Promotion prom);
        int Delete(int id);
        List<Promotion> GetAll();
        List<Promotion> GetById(int id);

    }
}
