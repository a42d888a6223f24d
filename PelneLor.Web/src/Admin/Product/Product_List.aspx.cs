/*
 * Lists products for admins 18 per page, with search, Excel export and per-row actions. Every
 * request first checks view permission. A form post with both Option and ID is treated as a script
 * call: it may delete IDs, writes only a short text reply and ends the response. Otherwise the
 * first load binds page 1 with the default filter. The search filter lives in
 * ViewState["strWhere"], so paging, the row actions and export all reuse the last search that
 * Button2 built. StartLoad is the one place that queries (through BLL.GetPages) and binds. Export
 * builds a GemBox workbook, saves it under ~/data, streams it and deletes it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Web.Admin.Control;
using Shop.Web.UI;
using GemBox.ExcelLite;
using PowerTree;

namespace PelneLor.Web.Admin.Product
{
    public class Product_List : System.Web.UI.Page
    {
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList4;
        protected TextBox TextBox2;
        protected CheckBoxList CheckBoxList2;
        protected DropDownList DropDownList3;
        protected Button Button2;
        protected HiddenField HiddenField1;
        protected Repeater Productlists;
        protected PageNavigator PageNavigator1;
        protected Button Button3;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Needs the U right on this permission code; BasePage.PageError is given the message
            // and the index page.
            if (!PowerPass.isPass("001008000", PowerPanel.PowerType.U))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            // Registers the page type with AjaxPro, so its server methods are exposed to client
            // script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Product_List));
            // The handler is attached on every request, so it is in place before PageNavigator1
            // raises its page-change event.
            this.PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            // Only "del" is handled, and it also needs the D right; any other option, or a refused
            // delete, still ends the response with nothing written.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                switch (option)
                {
                    case "del":
                        if (PowerPass.isPass("001008003", PowerPanel.PowerType.D))
                        {
                            {
                                string id = Request.Form["ID"].Trim();
                                del(id);
                            }
                        }
                        break;
                }
                // Ends the request here, so the client gets only the text that del wrote and no
                // page markup.
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    // Clearing the stored filter on first load makes StartLoad use the default
                    // condition.
                    ViewState["strWhere"] = null;
                    StartLoad(1, false);
                }
            }
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex, false);
        }

        protected void StartLoad(int PageIndex, bool IsExport)
        {
            string strWhere = string.Empty;
            int recordCount = 0;
            int pageCount = 0;
            string strFldName = string.Empty;

            // A filter saved by Button2_Click survives postbacks, so changing pages keeps the
            // current search.
            if (ViewState["strWhere"] != null)
            {
                strWhere = ViewState["strWhere"].ToString();
            }
            else
            {

                // By default, products whose Pro_Audit is 3 are left out.
                strWhere = " [t0].Pro_Audit<>3 ";
            }
            string strTblName = "[PelneLor_Product] AS [t0] INNER JOIN [PelneLor_ProUnit] AS [t1] ON [t0].[ProU_ID] = ([t1].[ProU_ID]) ";
            strFldName = "[t0].[Pro_ID],[t0].[Pro_CID],[t0].[Pro_NO],dbo.get_sub_restr([t0].[Pro_State]) as Pro_reLabel,dbo.get_sub_str([t0].[Pro_Designation]) as Pro_Label,[t0].[Pro_Name],[t0].[Pro_KeyWord],[t0].[Pro_Weight],[t0].Pro_Stock,[t0].Pro_Alarm, [t0].[Pro_ShopPrice],[t0].Pro_MarketPrice,[t0].[Pro_Area], [t0].[Pro_Stock],[t0].Pro_Description,[t0].Pro_Content,[t0].Pro_AuditCount , [t1].[ProU_Name], PutoutName=case when  [t0].[Pro_PutoutTypeId]=0 then (select Admin_Name from PelneLor_Administrators where Admin_ID=[t0].[Pro_PutoutID]) else (select UserName from PelneLor_UserCommon where UID=[t0].[Pro_PutoutID]) end";

            // The page size is 18; GetPages fills recordCount and pageCount for the navigator.
            DataTable dt = this.BLL.GetPages(strFldName, strTblName, PageIndex, 18, out recordCount, out pageCount, strWhere, "");

            PageNavigator1.PageCount = pageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = recordCount;
            Productlists.DataSource = dt;
            if (IsExport)
            {
                // When there is more than one page, the query runs again as page 1 with a page
                // size of recordCount, so all rows come back; e.g. 40 matches gives one page of
                // 40.
                if (recordCount > 18)
                {
                    int exportCount, exportPages;
                    dt = this.BLL.GetPages(strFldName, strTblName, 1, recordCount, out exportCount, out exportPages, strWhere, "");
                }
                // ExportXls ends the response, so the DataBind below runs only when not exporting.
                ExportXls(dt);
            }
            Productlists.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }

        /// <summary>
        /// Any conversion or lookup exception gives "无", the same text as a category that is not
        /// found.
        /// </summary>
        public string className(string classID)
        {
            try
            {
                int t = Convert.ToInt32(classID);
                Pro_Categories prc = new Pro_Categories();
                List<PelneLor.Model.Pro_Categories> l = prc.GetId(Convert.ToInt32(classID));
                if (l.Count > 0)
                {
                    return l[0].ProC_CategroiesName;
                }
                else
                {
                    return "无";
                }
            }
            catch
            {
                return "无";
            }
        }

        /// <summary>
        /// Takes comma-separated IDs, skips blank entries, and counts only the Delect calls that
        /// don't throw; e.g. "5,,x,7" tries 5 and 7, x fails to convert, and count is at most 2.
        /// </summary>
        private void del(string sid)
        {
            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
            int count = 0;

            string[] arr = sid.Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                if (!arr[i].Trim().Equals(""))
                {
                    try
                    {
                        bll.Delect(Convert.ToInt32(arr[i]));
                        count++;
                    }
                    catch
                    {
                    }
                }
            }

            // The reply puts the count before the "%" sign, then the message.
            Response.Write(count + "%成功删除" + count + "条信息！");
        }

        /// <summary>
        /// Needs the B right on its own code and calls operatePro with 3; the other two buttons do
        /// the same with codes 2 and 1. Any exception is swallowed and the list is not reloaded.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerPass.isPass("001008006", PowerPanel.PowerType.B))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有复制此项的权限！", "../index.aspx");
            }
            else
            {
                // A non-numeric CommandArgument gives 0, and that is what operatePro receives.
                int proID = GetProID(sender as ImageButton);
                try
                {
                    this.BLL.operatePro(proID.ToString(), 3);
                    // Goes back to page 1, still under the filter saved in ViewState.
                    StartLoad(1, false);
                }
                catch
                { }
            }
        }

        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerPass.isPass("001008003", PowerPanel.PowerType.D))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除此项的权限！", "../index.aspx");
            }
            else
            {
                int proID = GetProID(sender as ImageButton);
                try
                {
                    this.BLL.operatePro(proID.ToString(), 2);
                    StartLoad(1, false);
                }
                catch
                { }
            }
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            if (!PowerPass.isPass("001008007", PowerPanel.PowerType.B))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有删除此项进回收站的权限！", "../index.aspx");
            }
            else
            {
                int proID = GetProID(sender as ImageButton);
                try
                {
                    this.BLL.operatePro(proID.ToString(), 1);
                    StartLoad(1, false);
                }
                catch
                { }
            }
        }

        protected string City(string AreaIDStr)
        {
            // Only the exact string "0," gives the unrestricted label; otherwise the last comma
            // segment is looked up, e.g. "3,15" looks up ID "15", and a missing province gives an
            // empty string.
            if (AreaIDStr != "0,")
            {

                string[] AreaID;
                string ch = AreaIDStr;
                char[] chArray = new char[1];
                chArray[0] = Convert.ToChar(",");
                AreaID = ch.Split(chArray);
                int i = Convert.ToInt32(AreaID.Length) - 1;

                Provinces proComment = new Provinces();
                List<PelneLor.Model.Provinces> pmList = proComment.GetListByColumn("ID", AreaID[i]);

                if (pmList.Count > 0)
                {
                    return pmList[0].Province_city;
                }
            }
            else
            {
                return "不限";
            }
            return string.Empty;
        }

        private int GetProID(ImageButton sender)
        {
            int proID = 0;

            if (WebUtility.isNumeric(sender.CommandArgument))
            {
                proID = Convert.ToInt32(sender.CommandArgument);
            }

            return proID;
        }

        /// <summary>
        /// Returns "t" or "f" for the delete right, and an empty string for any other powertype.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string power = "";
            switch (powertype)
            {
                case "del":
                    power = PowerPass.isPass("001008003", PowerPanel.PowerType.D) ? "t" : "f";
                    break;
            }
            return power;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // whereSql is never empty here, so every added clause is joined with " and ".
            string whereSql = " [t0].Pro_Audit<>3 ";
            string and = "";
            if (!string.IsNullOrEmpty(whereSql))
            {
                and = " and ";
            }
            // The DropDownList overload builds a LIKE pattern with one segment per item; in T-SQL,
            // [0,1] matches any one of '0', ',' or '1'. E.g. three items with the second selected
            // gives "[0,1]|1|[0,1]|".
            whereSql += string.Format(" {0} [t0].Pro_State like '{1}' ", and, GetWhereStr(this.DropDownList1));

            whereSql += string.Format(" {0} [t0].Pro_Designation like '{1}'", and, GetWhereStr(this.CheckBoxList2));
            // The sale and keyword clauses are added only when non-empty; each helper is called
            // twice, once to test and once to build the clause.
            whereSql += string.IsNullOrEmpty(GetWhereStr(this.DropDownList3, null)) ? "" : string.Format(" {0} {1}", and, GetWhereStr(this.DropDownList3, null));
            whereSql += string.IsNullOrEmpty(GetWhereStr(this.DropDownList4, this.TextBox2)) ? "" : string.Format(" {0} {1}", and, GetWhereStr(this.DropDownList4, this.TextBox2));
            // Saved so that paging and export reuse this filter, then the list reloads from page
            // 1.
            ViewState["strWhere"] = whereSql;

            StartLoad(1, false);
        }

        /// <summary>
        /// A checked box forces its flag segment to "1", and an unchecked one lets it be any value;
        /// e.g. three boxes with the first checked gives "1|[0,1]|[0,1]|".
        /// </summary>
        private string GetWhereStr(CheckBoxList cbList)
        {
            string str = "";
            for (int i = 0; i < cbList.Items.Count; i++)
            {
                if (!cbList.Items[i].Selected)
                {
                    str += "[0,1]|";
                }
                else
                {
                    str += "1|";
                }
            }
            return str;
        }

        /// <summary>
        /// With a text box, the selected value becomes the column suffix, but only if
        /// IsColumnSuffix accepts it, and quotes in the keyword are doubled. E.g. value "Name" and
        /// keyword "ab" gives " [t0].Pro_Name like '%ab%' ". Without a text box, only the three
        /// sale values make a clause, and any other value gives "".
        /// </summary>
        private string GetWhereStr(DropDownList ddList, TextBox tBox)
        {
            string str = "";
            if (tBox != null)
            {
                string keyword = WebUtility.replaceStr(tBox.Text);
                if (!string.IsNullOrEmpty(keyword))
                {
                    ListItem column = ddList.Items.FindByValue(ddList.SelectedValue);
                    if (column != null && IsColumnSuffix(column.Value))
                    {
                        str = string.Format(" [t0].Pro_{0} like '%{1}%' ", column.Value, keyword.Replace("'", "''"));
                    }
                }
            }
            else
            {
                switch (ddList.SelectedItem.Value)
                {
                    case "SaleNum1"://有销量
                        str = " [t0].Pro_SaleNum>0 ";
                        break;
                    case "SaleNum0":
                        str = " [t0].Pro_SaleNum=0 ";
                        break;
                    case "SaleNum2":     //缺货产品
                        str = " [t0].Pro_SaleNum>[t0].Pro_Stock";
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Allows only letters, digits and '_', and char.IsLetterOrDigit accepts Unicode letters
        /// too; null or empty is refused.
        /// </summary>
        private static bool IsColumnSuffix(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char c in value)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                {
                    return false;
                }
            }
            return true;
        }

        private string GetWhereStr(DropDownList ddl)
        {
            string ddlStr = "";
            foreach (ListItem li in ddl.Items)
            {
                if (li.Selected)
                {
                    ddlStr += "1|";
                }
                else
                {
                    ddlStr += "[0,1]|";
                }
            }
            return ddlStr;
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // Exports with the current ViewState filter and goes through the same query path as
            // the list.
            StartLoad(1, true);
        }

        private void ExportXls(DataTable datas)
        {
            ExcelFile ef = new ExcelFile();

            ExcelWorksheet ws = ef.Worksheets.Add("商品信息");

            // Row 0 is a merged title across columns 0–11, row 1 holds the headers, and data
            // starts at row 2.
            ws.Cells.GetSubrangeAbsolute(0, 0, 0, 11).Merged = true;
            ws.Cells[0, 0].Value = "商品信息";
            // Font sizes and row heights are in twentieths of a point and column widths in 1/256
            // of a character, so 16 * 20 is a 16 pt font.
            ws.Cells[0, 0].Style.Font.Size = 16 * 20;
            ws.Cells[0, 0].Style.Font.Weight = 700;
            ws.Cells[0, 0].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            ws.Rows[0].Height = 30 * 20;
            ws.Rows[1].Height = 25 * 20;

            ws.Cells[1, 0].Value = "商品名称";
            ws.Cells[1, 1].Value = "商品编码";
            ws.Cells[1, 2].Value = "单位";
            ws.Cells[1, 3].Value = "商城价";
            ws.Cells[1, 4].Value = "市场参考价";
            ws.Cells[1, 5].Value = "重量（kg）";
            ws.Cells[1, 6].Value = "库存数量";
            ws.Cells[1, 7].Value = "库存报警下限";
            ws.Cells[1, 8].Value = "商品关键字";
            ws.Cells[1, 9].Value = "商品简介";
            ws.Cells[1, 10].Value = "商品介绍";
            ws.Cells[1, 11].Value = "上架数量";

            for (int i = 0; i <= 11; i++)
            {
                ws.Cells[1, i].Style.Font.Size = 11 * 20;
                ws.Cells[1, i].Style.Font.Weight = 700;
                ws.Cells[1, i].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                ws.Columns[i].Style.Font.Name = "宋体";
            }

            ws.Columns[0].Width = 256 * 20;
            ws.Columns[1].Width = 256 * 10;
            ws.Columns[2].Width = 256 * 15;
            ws.Columns[3].Width = 256 * 15;
            ws.Columns[4].Width = 256 * 15;
            ws.Columns[5].Width = 256 * 15;
            ws.Columns[6].Width = 256 * 15;
            ws.Columns[7].Width = 256 * 10;
            ws.Columns[8].Width = 256 * 20;
            ws.Columns[9].Width = 256 * 8;
            ws.Columns[10].Width = 256 * 15;
            ws.Columns[11].Width = 256 * 20;

            int rowIndex = 2;
            for (int i = 0; i < datas.Rows.Count; i++)
            {
                // The column order must match the headers in row 1; the field names must exist in
                // strFldName's select list.
                ws.Cells[rowIndex, 0].Value = datas.Rows[i]["Pro_Name"].ToString();
                ws.Cells[rowIndex, 1].Value = datas.Rows[i]["Pro_NO"].ToString();
                ws.Cells[rowIndex, 2].Value = datas.Rows[i]["ProU_Name"].ToString();
                ws.Cells[rowIndex, 3].Value = datas.Rows[i]["Pro_ShopPrice"];
                ws.Cells[rowIndex, 4].Value = datas.Rows[i]["Pro_MarketPrice"];
                ws.Cells[rowIndex, 5].Value = datas.Rows[i]["Pro_Weight"];
                ws.Cells[rowIndex, 6].Value = datas.Rows[i]["Pro_Stock"];
                ws.Cells[rowIndex, 7].Value = datas.Rows[i]["Pro_Alarm"];
                ws.Cells[rowIndex, 8].Value = datas.Rows[i]["Pro_KeyWord"];
                ws.Cells[rowIndex, 9].Value = datas.Rows[i]["Pro_Description"];
                ws.Cells[rowIndex, 10].Value = datas.Rows[i]["Pro_Content"];
                ws.Cells[rowIndex, 11].Value = datas.Rows[i]["Pro_AuditCount"];
                rowIndex++;
            }
            // The file is named by the current time to the second and deleted once it has been
            // sent.
            string filepath = Server.MapPath("~/data") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            ef.SaveXls(filepath);
            FileInfo fi = new FileInfo(filepath);

            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "utf-8";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The file name is URL-encoded as UTF-8 so the non-ASCII name survives in the header.
            Response.AddHeader("Content-Disposition", "attachment; filename=" + System.Web.HttpUtility.UrlEncode("商品信息.xls", System.Text.Encoding.GetEncoding("utf-8")));
            string filecode = System.Web.HttpUtility.UrlEncode("商品信息.xls", System.Text.Encoding.GetEncoding("utf-8"));

            // The length comes from the saved file on disk, so the header matches the bytes
            // WriteFile sends.
            Response.AddHeader("Content-Length", fi.Length.ToString());
            Response.ContentType = "application/ms-excel";
            this.EnableViewState = false;
            Response.Flush();
            Response.WriteFile(fi.FullName);
            Response.Flush();
            System.IO.File.Delete(filepath);
            // Response.End stops the request, so nothing after the call to ExportXls runs.
            Response.End();
        }

        private PelneLor.BLL.GetDataTable gdt = new PelneLor.BLL.GetDataTable();
        /// <summary>
        /// Used by StartLoad and the row actions; bp is created only when a permission check fails.
        /// </summary>
        private PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        private BasePage bp = null;
    }
}
