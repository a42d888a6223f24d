/*
 * Shows the products the logged-in member has put out, that is, rows with Pro_PutoutTypeId 1 and
 * Pro_PutoutID equal to the session MemberID. They appear in Productlists, 20 per page, with
 * PageNavigator1 handling paging. Page_Load registers the class with AjaxPro so script can call
 * BetchDel, and it hooks the navigator's page-change event. StartLoad fetches one page and updates
 * the navigator's counts. Three image buttons pass the product id from their CommandArgument to
 * operatePro with codes 3, 2 and 1 and then reload page 1. BetchDel checks that every id in a
 * comma list belongs to the member before deleting them in one call.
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
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Web.Admin.Control;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using PowerTree;
using Discuz.Toolkit;
using AjaxPro;


namespace PelneLor.Web.Membercenter.Shop
{
    public partial class ProductList : System.Web.UI.Page
    {
       
        public PageSet ps;
        /// <summary>
        /// The product business object used by StartLoad, BetchDel and the three buttons.
        /// </summary>
        PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(ProductList));
            // The handler is attached on every request, postbacks included, so page changes raised
            // during a postback reach StartLoad.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);
            if (!IsPostBack)
            {
                StartLoad(1);
            }
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        protected void StartLoad(int PageIndex)
        {
            int count = 0;
            int PageCountTemp = 0;
            List<Model.Product> list = new List<Model.Product>();
            // MemberID is converted to an int before it goes into the filter text, so only a
            // number is added. A missing session value converts to 0.
            list = BLL.GetListByColumn("*", ("Pro_PutoutTypeId=1 and Pro_PutoutID=" + Convert.ToInt32(Session["MemberID"])), PageIndex, 20, out count, out PageCountTemp);
            // count and PageCountTemp come back from the paged query and drive the navigator.
            PageNavigator1.PageCount = PageCountTemp;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = count;
            Productlists.DataSource = list;
            Productlists.DataBind();
        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }


        protected void Button2_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Returns the category name for a numeric id. A non-numeric id, an unknown category or any
        /// exception gives "无".
        /// </summary>
        public string className(string classID)
        {
            try
            {
                try
                {
                    int num = Convert.ToInt32(classID);
                    PelneLor.BLL.Pro_Categories BLL = new PelneLor.BLL.Pro_Categories();
                    List<PelneLor.Model.Pro_Categories> list = BLL.GetId(Convert.ToInt32(classID));
                    if (list.Count > 0)
                    {
                        return list[0].ProC_CategroiesName;
                    }
                    return "无";
                }
                catch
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
        /// 批量删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string BetchDel(string id)
        {
            string str = "";
            // When a comma appears after the first character, the last character is dropped, so a
            // list of ids is expected to end with a comma: "3,5," becomes "3,5".
            if (id.IndexOf(",") > 0)
            {
                str = id.Substring(0, id.Length - 1);

            }
            else
            {
                str = id;
            }
            // Only digits separated by single commas pass; anything else returns before any lookup
            // or delete.
            if (!Regex.IsMatch(str, @"^\d+(,\d+)*$"))
            {
                return string.Empty;
            }
            // Every id must belong to this member with type 1. The first one that does not returns
            // at once, so none of the list is deleted.
            foreach (string proId in str.Split(','))
            {
                PelneLor.Model.Product own = BLL.GetIdModel(Convert.ToInt32(proId));
                if (HttpContext.Current.Session["MemberID"] == null || Convert.ToString(own.Pro_PutoutID) != HttpContext.Current.Session["MemberID"].ToString() || own.Pro_PutoutTypeId != 1)
                {
                    return string.Empty;
                }
            }
            Communal comm = new Communal();
            // All ids are deleted together from the product table by Pro_ID.
            comm.BatchDelect("PelneLor_Product", "Pro_ID", str);

            // An empty string is returned on every path, so the caller cannot tell a delete from a
            // refusal.
            return string.Empty;
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // GetProID yields 0 when CommandArgument is not numeric.
            int ProID = GetProID((ImageButton)sender);
            try
            {
                // Any exception from operatePro or the reload is swallowed; on success the list
                // goes back to page 1.
                BLL.operatePro(ProID.ToString(), 3);
                StartLoad(1);
            }
            catch
            {
            }
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            int ProID = GetProID((ImageButton)sender);
            try
            {
                // Same flow as ImageButton1_Click, with operation code 2.
                BLL.operatePro(ProID.ToString(), 2);
                StartLoad(1);
            }
            catch
            {
            }
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            int ProID = GetProID((ImageButton)sender);
            try
            {
                // Same flow, with operation code 1.
                BLL.operatePro(ProID.ToString(), 1);
                StartLoad(1);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Parses the button's CommandArgument, with 0 for a non-numeric value.
        /// </summary>
        private int GetProID(ImageButton sender)
        {
            int ProID = 0;
            if (PelneLor.Common.WebUtility.isNumeric(sender.CommandArgument))
            {
                ProID = Convert.ToInt32(sender.CommandArgument);
            }
            return ProID;
        }

    }
}
