/*
 * Lists members twenty per page and handles bulk delete, lock and unlock. A request that posts
 * both Option and ID is treated as a command call: the comma-separated ids are processed, a count
 * message is written, and Response.End stops the page so no HTML follows. Other requests register
 * the page type with AjaxPro. On first load they may also change one user's UState from the pro_sz
 * query value, then bind page one and hook the navigator so later page changes rebind through
 * ListDataBind. The protected helpers return display strings, and GetPowerStr reports the delete
 * permission as "t" or "f".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using AjaxPro;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Consumer
{
    public class MemberAllList : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater dg1;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;

        #region 变量
        /// <summary>
        /// datau and data are shared by del, Locks and UnLocks. ucBll is a separate UserCommon
        /// instance used only for the pro_sz status change.
        /// </summary>
        PelneLor.BLL.MemberInfo data = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.UserCommon datau = new PelneLor.BLL.UserCommon();

        public PageSet ps;

        PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();

        /// <summary>
        /// fk is one reusable note model; del overwrites its ID for each deleted id before passing
        /// it to ff.Delect.
        /// </summary>
        PelneLor.BLL.UserInfoNote ff = new PelneLor.BLL.UserInfoNote();
        PelneLor.Model.UserInfoNote fk = new PelneLor.Model.UserInfoNote();
        global::Shop.Web.UI.BasePage bp = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values must be present and non-blank after trimming, otherwise the request
            // falls through to the normal page render.
            if ((Request.Form["Option"]) != null && !Request.Form["Option"].Trim().Equals("") && (Request.Form["ID"]) != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string Option = Request.Form["Option"].Trim();
                string ID = Request.Form["ID"].Trim();

                #region 判断操作类型
                // Matching is case-sensitive ("locked" but "Unlocked"). An unknown option does
                // nothing, but the response still ends with an empty body.
                switch (Request.Form["Option"].Trim())
                {
                    case "del":
                        del(ID);
                        break;

                    case "locked":
                        Locks(ID);
                        break;
                    case "Unlocked":
                        UnLocks(ID);
                        break;
                }
                #endregion


                //输出结果
                Response.End();
            }
            else
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(MemberAllList));//注册AJAX页面
                if (!this.IsPostBack)
                {
                    PelneLor.Model.MemberInfo nb = new PelneLor.Model.MemberInfo();

                   // Convert.ToString keeps null for a missing key, so the status change runs only
                   // when pro_sz appears in the request.
                   string pro_sz= Convert.ToString(this.Page.Request.QueryString["pro_sz"]);
                   if (pro_sz != null)
                   {
                       // t_id stays 0 when Pro_ID is not numeric.
                       int t_id = 0;
                       if (WebUtility.isNumeric(Request["Pro_ID"]))
                       {
                           t_id = Convert.ToInt32(Request["Pro_ID"]);
                       }
                        // t_pro keeps -1 unless pro_sz is numeric, and the locked-permission check
                        // sits inside that same branch.
                        int t_pro = -1;
                        if (WebUtility.isNumeric(Request["pro_sz"]))
                        {
                            if (!PowerTree.PowerPass.isPass("008001006", PowerTree.PowerPanel.PowerType.locked))
                            {
                                bp = new global::Shop.Web.UI.BasePage();
                                bp.PageError("对不起，你没有修改会员状态的权限！", "../index.aspx");
                            }
                            t_pro = Convert.ToInt32(Request["pro_sz"]);
                        }
                       
                       // Any exception from Amend is swallowed, and the finally binds page one
                       // whether or not the update worked. The call after this block then binds
                       // page one again.
                       try{
                           ucBll.Amend(t_id, "UState", t_pro);
                       }catch{}
                       
                       finally
                       {
                            ListDataBind(1);
                       }
                        }
                        else
                        {

                        }
                        ListDataBind(1);
                }
             

              
             

                // The handler is attached on every non-command request, postbacks included,
                // because event subscriptions do not carry over between requests.
                PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_PageChange);
            }


        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            ListDataBind(PageIndex);
        }
        /// <summary>
        /// Checks the view permission and requires a numeric UserType query value. It then fetches
        /// page PageIndex at 20 rows per page and copies the page count, index and total from
        /// GetAll's out parameters to the navigator before binding dg1.
        /// </summary>
        private void ListDataBind(int PageIndex)
        {
            PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();

            int size = 20;
            int recordCount = 0; int PageCount = 0; int utype = 0;
           

            if (!PowerTree.PowerPass.isPass("008001000", PowerTree.PowerPanel.PowerType.view))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            //**********取出用户类型**********
            if (WebUtility.isNumeric(Request.QueryString["UserType"]))
            {
                utype = Convert.ToInt32(Request.QueryString["UserType"]);
            }
            else
            {
                // Redirect with endResponse true ends the request here, so nothing below runs
                // without a numeric UserType.
                Response.Redirect("../index.aspx", true);
            }
            //**********取出用户类型***********

            DataTable ds = bll.GetAll(null, null, PageIndex, size, out recordCount, out PageCount);

            PageNavigator1.PageCount = PageCount;
                 PageNavigator1.PageIndex = PageIndex;
                 PageNavigator1.RecordCount = recordCount;
                 dg1.DataSource = ds;
                 dg1.DataBind();

            
          
          
        }

        protected void DataList1_ItemCommand(object sender, GridViewRowEventArgs e)
        {
        }

        #region 数据状态
        /// <summary>
        /// Returns the whole days from now until Datestr as text, or "0" when the date is not in
        /// the future. Example: a date 3 days 20 hours ahead gives "3", because Days drops the
        /// partial day.
        /// </summary>
        protected string Period(DateTime Datestr)
        {
            string dd = "0";
            if (Convert.ToDateTime(Datestr) > System.DateTime.Now)
            {
                TimeSpan bh = new TimeSpan(Convert.ToDateTime(Datestr).Ticks);
                TimeSpan cs = new TimeSpan(System.DateTime.Now.Ticks);
                TimeSpan df = bh.Subtract(cs).Duration();
                dd = df.Days.ToString();
            }
            return dd;
        }
        #endregion

        #region 数据状态
        /// <summary>
        /// 0 gives ordinary member and 2 gives shop member. Every other value, including 1 or a
        /// negative, gives unit member.
        /// </summary>
        protected string MembersType(int Ty)
        {
            string strtype = "";
            if(Ty==0)
            {
                strtype="普通会员";
            }
            else if(Ty==2)
            {
                strtype = "店铺会员";
            }
            else
            {
                strtype = "单位会员";
            }

            return strtype;
        }
        #endregion

        #region 绑定数据
        /// <summary>
        /// Returns the Rank_name of the first MemberRand from GetId, or an empty string when none
        /// matches.
        /// </summary>
        protected string Users(int GroupId)
        {
            string userType = "";
            PelneLor.BLL.MemberRand rand = new PelneLor.BLL.MemberRand();
            List<PelneLor.Model.MemberRand> cn = rand.GetId(GroupId);
            if (cn.Count > 0)
            {
                userType =cn[0].Rank_name;
            }
            return userType;
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sid">会员ID</param>
        private void del(string sid)
        {
            if (!PowerTree.PowerPass.isPass("008001003", PowerTree.PowerPanel.PowerType.del))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除普通会员的权限！", "../index.aspx");
            }
            // Empty entries after splitting are skipped, such as the last one in "5,7,".
            string[] items = sid.Split(',');

            int countAll = items.Length, countOK = 0;
            for (int i = 0; i < items.Length; i++)
            {
                if (!items[i].Trim().Equals(""))
                {
                    try
                    {
                        // The related MemberInfo and UserInfoNote rows are removed only when this
                        // first Delect returns 1.
                        if (datau.Delect(Convert.ToInt32(items[i])) == 1)
                        {
                            data.Delete(Convert.ToInt32(items[i]));
                            datau.Delect(Convert.ToInt32(items[i]));
                            fk.ID = Convert.ToInt32(items[i]);
                            ff.Delect(fk);
                        }
                        // countOK counts every id whose calls did not throw, whether or not Delect
                        // returned 1. A non-numeric id throws in Convert.ToInt32 and the catch
                        // skips it.
                        countOK++;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // The reply puts the count before a '%' and repeats it inside the message, so two
            // deleted ids give a reply starting "2%". Locks and UnLocks reply in the same format.
            Response.Write(countOK + "%成功删除" + countOK + "条信息！");
        }
        #endregion

        #region lock
        private void Locks(string sid)
        {
            if (!PowerTree.PowerPass.isPass("008001006", PowerTree.PowerPanel.PowerType.locked))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改会员状态的权限！", "../index.aspx");
            }
            string[] items = sid.Split(',');

            int countAll = items.Length, countOK = 0;
            for (int i = 0; i < items.Length; i++)
            {
                if (!items[i].Trim().Equals(""))
                {
                    try
                    {
                        // Locking writes UState 2 for each id.
                        datau.Amend(Convert.ToInt32(items[i]), "UState", 2);
                        countOK++;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            Response.Write(countOK + "%成功锁定" + countOK + "条信息！");
        }
        #endregion

        #region unlocked
        private void UnLocks(string sid)
        {
            if (!PowerTree.PowerPass.isPass("008001006", PowerTree.PowerPanel.PowerType.locked))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有修改会员状态的权限！", "../index.aspx");
            }
            string[] items = sid.Split(',');

            int countAll = items.Length, countOK = 0;
            for (int i = 0; i < items.Length; i++)
            {
                if (!items[i].Trim().Equals(""))
                {
                    try
                    {
                        // Unlocking writes UState 1, the counterpart of the 2 written by Locks.
                        datau.Amend(Convert.ToInt32(items[i]), "UState", 1);
                        countOK++;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            Response.Write(countOK + "%成功解锁" + countOK + "条信息！");
        }
        #endregion

        #region A账户设置
        private void hymc()
        {
        }





        #endregion

        /// <summary>
        /// Each of these button handlers calls hymc and then redirects to its own target page.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("AddTerm.aspx");
        }
        protected void Button6_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("../EmailManage/EmailManage.aspx");
        }
        protected void Button10_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("Cashaward.aspx");
        }
        protected void Button11_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("AddTermReduce.aspx");
        }
        protected void Button7_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("MoveMember.aspx");
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("PraisePoint.aspx");
        }
        protected void Button9_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("PraisePointReduce.aspx");
        }
        protected void Button13_Click(object sender, EventArgs e)
        {
            hymc();
            System.Web.HttpContext.Current.Response.Redirect("CashawardReduce.aspx");
        }
        #region 获取当前权限控制
        /// <summary>
        /// Returns "t" when the current user passes the delete check for 008001003 and "f"
        /// otherwise. Any powertype other than "del" yields an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string powerStr = "";
            switch (powertype)
            {
                #region del
                case "del":
                    if (PowerTree.PowerPass.isPass("008001003", PowerTree.PowerPanel.PowerType.del))
                    {
                        powerStr = "t";
                    }
                    else
                    {
                        powerStr = "f";
                    }
                    break;
                #endregion
            }
            return powerStr;
        }
        #endregion
    }
}
