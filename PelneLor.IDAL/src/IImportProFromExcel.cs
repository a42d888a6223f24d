/*
 * Contract over the global ImportProFromExcel type, not a PelneLor.Model one: it adds or updates
 * one item, or adds a whole list, each call returning an int.
 */
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.IDAL
{
    /// <summary>
    /// ImportProFromExcel数据层接口（SQLServerDAL.ImportProFromExcel实现）
    /// </summary>
    public interface IImportProFromExcel
    {
        int Add(global::ImportProFromExcel model);
        int Update(global::ImportProFromExcel model);
        int AddList(List<global::ImportProFromExcel> list);
    }
}
