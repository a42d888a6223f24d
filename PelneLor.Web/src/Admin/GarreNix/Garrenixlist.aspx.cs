/*
 * Admin page that lists Garrenix records and lets browser script delete one through AjaxPro.
 * Page_Load checks view permission, registers the class so script can call its [AjaxMethod]
 * member, and fills allNodes with every record flattened into one string. Del receives an element
 * id, takes the number after its first underscore, and refuses when another record has that number
 * as its Ts_id. Otherwise it deletes the record.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using AjaxPro;
namespace PelneLor.Web.Admin.GarreNix
{
    /// <summary>
    /// 栏目管理
    /// </summary>
    public class Garrenixlist : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the markup can write it out. Each record appears as "ID,Ts_name,Ts_id;", and
        /// the string is empty when there are no records.
        /// </summary>
        public string allNodes = "";
        private global::Shop.Web.UI.BasePage bp = null;//用于页面提示信息
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!PowerTree.PowerPass.isPass("013007000", PowerTree.PowerPanel.PowerType.ViewPower))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看圈子列表权限！", "../index.aspx");
            }
           
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.Admin.GarreNix.Garrenixlist));
            allNodes = getAllNodes();
        }

        public string getAllNodes()
        {
            string tempStr = "";

            #region 取出数据库里现有节点返回给页面，构造出Json数据
            PelneLor.BLL.Garrenix bll = new PelneLor.BLL.Garrenix();

            List<PelneLor.Model.Garrenix> listGarrenix = bll.GetAll();

            for (int i = 0; i < listGarrenix.Count; i++)
            {
                string ID = listGarrenix[i].ID.ToString();
                string Ts_id = listGarrenix[i].Ts_id.ToString();
                string Ts_name = listGarrenix[i].Ts_name.ToString();
                // Example: ID 3, Ts_name "A" and Ts_id 0 append "3,A,0;".
                tempStr += ID + "," + Ts_name + "," + Ts_id + ";";
            }
            #endregion
            return tempStr;
        }
        #region Ajax方法区
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="IDStr"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string Del(string IDStr)
        {
            if(!PowerTree.PowerPass.isPass("013007003", PowerTree.PowerPanel.PowerType.DeletePower))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除圈子分类权限！", "../index.aspx");
            }
             // Example: "n_25" has its first "_" at index 1, so the substring starts at 2 with
             // length 4 - 1 - 1 = 2, giving 25. A string without "_" gives IndexOf -1, so the
             // whole string is parsed.
             int ID =Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));
            PelneLor.BLL.Garrenix bll = new PelneLor.BLL.Garrenix();
            //删除节点
            List<PelneLor.Model.Garrenix> listGarrenix = bll.GetListByColumn("Ts_id", ID);//列表中只返回满足条件的节点列表
            // Records whose Ts_id equals this ID hang under it. A node with any such record is
            // kept, and the message goes back to the script instead.
            if (listGarrenix.Count > 0)
            {
                return "删除出错\n\n不能删除根模块！";
            }
            PelneLor.Model.Garrenix tur = new PelneLor.Model.Garrenix();
            tur.ID = ID;

            bll.Delect(tur);

            // An empty string tells the calling script the delete went through.
            return "";
        }
        #endregion
    }
}
