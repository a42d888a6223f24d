/*
 * Declares Wholesale storage; Delete takes an id, and GetById returns a list rather than one
 * Wholesale.
 */
using PelneLor.Model;
using System.Collections.Generic;
namespace PelneLor.IDAL
{
    public interface IWholesale
    {
        int Create(Wholesale whol);
        int Amend(Wholesale whol);
        int Delete(int id);
        List<Wholesale> GetAll();
        List<Wholesale> GetById(int id);

    }
}
