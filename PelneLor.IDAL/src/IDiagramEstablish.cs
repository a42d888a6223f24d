/*
 * Contract for DiagramEstablish records: model-based writes that return an int, list reads by id
 * or over all records, and a parameterless GetModel.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// DiagramEstablish数据层接口（SQLServerDAL.DiagramEstablish实现）
    /// </summary>
    public interface IDiagramEstablish
    {
        int Create(PelneLor.Model.DiagramEstablish Proc);
        int Delete(PelneLor.Model.DiagramEstablish Proc);
        int Amend(PelneLor.Model.DiagramEstablish Proc);
        List<PelneLor.Model.DiagramEstablish> GetId(int yx_ID);
        List<PelneLor.Model.DiagramEstablish> GetAll();
        PelneLor.Model.DiagramEstablish GetModel();
    }
}
