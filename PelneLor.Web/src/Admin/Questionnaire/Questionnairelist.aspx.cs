/*
 * Lists questionnaires in GridView dg1, paged in memory from the full GetAll list. A form post
 * carrying Option and ID is handled as a bare delete request that ends the response without
 * rendering. Otherwise the read permission is checked and the grid is bound on the first load.
 * Button2_Click deletes the checked rows of the current page. Every delete goes through GiftDel,
 * which checks the del permission.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;


namespace PelneLor.Web.Admin.Questionnaire
{
    public partial class Questionnairelist : System.Web.UI.Page
    {
        PelneLor.BLL.Questionnaire dataCA = new PelneLor.BLL.Questionnaire();
        global::Shop.Web.UI.BasePage bp = null;
        public PageSet ps;
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否是删除:
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    //删除
                    string delID = Request.Form["ID"].Trim();
                    GiftDel(delID);
                }
                Response.End();
            }

            else
            {
                if (!PowerTree.PowerPass.isPass("013002000", PowerTree.PowerPanel.PowerType.read))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
                }

                if (!IsPostBack)
                {
                    grid();
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void grid()
        {
            // pageIndex starts at 0; non-numeric text throws, and negative values are clamped to
            // 0.
            int nowPage = (Request["pageIndex"] == null) ? 0 : int.Parse(Request["pageIndex"]);
            if (nowPage < 0)
            {
                nowPage = 0;
            }

            // Without an Event parameter the grid always returns to page 0.
            if (Request["Event"] == null || Request["Event"] == "")
            {
                nowPage = 0;
            }

            List<PelneLor.Model.Questionnaire> list = new List<PelneLor.Model.Questionnaire>();
            list = dataCA.GetAll();
            dg1.DataSource = list;


            ps = new PageSet(list.Count, PageSet.PageSize, nowPage);
            //判断是否是最后一页:
            if (ps.PageCount <= (nowPage + 1))
            {
                nowPage = ps.PageCount - 1;
            }

            dg1.PageSize = PageSet.PageSize;
            dg1.PageIndex = nowPage;

            if (list.Count < 1)
                dg1.BackColor = System.Drawing.Color.White;

            dg1.DataBind();
        }


        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox checkbox;
            string id;
            // Only the rows of the page currently shown are examined. DataKeys[i] gives the key of
            // row i.
            int totalCount = dg1.Rows.Count;
            try
            {
                for (int i = 0; i < totalCount; i++)
                {
                    checkbox = (CheckBox)dg1.Rows[i].FindControl("chkItem");
                    if (checkbox.Checked)
                    {
                        id = dg1.DataKeys[i].Value.ToString();

                        GiftDel(id);
                    }
                }
                // A postback normally carries no Event value, so after deleting, the grid is
                // rebound at page 0.
                grid();
            }
            catch (Exception ex)
            {
                // Any failure writes the exception text into the response and stops it.
                Response.Write(ex.ToString());
                Response.End();
            }
        }
        private void GiftDel(string id)
        {
            // Returns without deleting when the del permission is missing, and the caller is not
            // told.
            if (!PowerTree.PowerPass.isPass("013002003", PowerTree.PowerPanel.PowerType.del))
            {
                return;
            }
            PelneLor.Model.Questionnaire model = new PelneLor.Model.Questionnaire();
            model.QA_ID = id;
            dataCA.Delect(model);
        }

        /// <summary>
        /// Returns "t" or "f" for "del" depending on the delete permission, and an empty string for
        /// any other type.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string power = "";
            switch (powertype)
            {
                case "del":
                    if (!PowerTree.PowerPass.isPass("013002003", PowerTree.PowerPanel.PowerType.del))
                        power = "f";
                    else power = "t";
                    break;
                default:
                    break;
            }
            return power;
        }
    }
}
