/*
 * Imports products from an uploaded Excel sheet. Page_Load checks view permission and disables the
 * import button when the import permission is missing. On click, the upload is saved under a
 * generated name in the "file" folder. Sheet1 is read through the Jet OLE DB provider into a
 * DataSet, and each row becomes a Product with defaults for every field the sheet lacks. The unit
 * name is resolved to an ID first, creating the unit if needed. The saved file is then deleted and
 * a count of created products is reported through BasePage.PageRight.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PowerTree;
using Shop.Web.UI;
using System.Data.OleDb;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public partial class ProductImport : System.Web.UI.Page
    {
        /// <summary>
        /// Created per page instance and shared by Page_Load and the click handler for error and
        /// success redirects.
        /// </summary>
        BasePage bp = new BasePage();
        /// <summary>
        /// Assigned only in Button1_Click.
        /// </summary>
        public Random rd;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断用户是否有权限查看指定模块

            if (!PowerPass.isPass("001005000", PowerPanel.PowerType.view))
            {
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx"); //查看指定模块的制定权限
            }

            #endregion
            #region 判断是否有权限批量导入商品

            // Only the button is disabled here; the page stays viewable when this second check
            // fails.
            if (!PowerPass.isPass("001005002", PowerPanel.PowerType.Setting))
            {
                Button1.Enabled = false;
                Button1.ToolTip = "对不起，你没有商品批量导入的权限！";
            }

            #endregion
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (File1.PostedFile != null)
            {
                // Seeded with the fixed value 1, so the first Next(9999) gives the same number on
                // every click, and the name differs between uploads only through its date and time
                // parts.
                rd = new Random(1);
                #region 获取到当前时间
                // The name joins the formatted date, the long time string with its colons removed,
                // a random number below 9999 and ".xls".
                string filename = DateTime.Now.Date.ToString("yyyymmdd") + DateTime.Now.ToLongTimeString().Replace(":", "") + rd.Next(9999).ToString() + ".xls";  //文件名称
                #endregion

                int countorder = 0;
                #region 上传文件并导入数据库


                // Accept is set just before the check, so the allowed types are these two
                // regardless of the markup.
                File1.Accept = "application/octet-stream,application/vnd.ms-excel";
                try
                {
                    // The check is a substring test of the posted content type against the
                    // comma-joined Accept list.
                    if (File1.Accept.Contains(File1.PostedFile.ContentType))
                    {
                        // The path must match the Data Source below and the Delete call at the
                        // end, since all three build it from MapPath, "file" and filename.
                        File1.PostedFile.SaveAs(Server.MapPath("file/") + filename); //将数据保存到服务器文件夹里
                        //获取Excel文件路径
                        string Efile = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + Server.MapPath("file") + "/" + filename + ";Extended Properties=Excel 8.0;";
                        OleDbConnection myconn = new OleDbConnection(Efile);
                        myconn.Open();
                        // Only the worksheet named Sheet1 is read, and its first row supplies the
                        // column names used below.
                        string strEXcel = "select * from [Sheet1$]";
                        OleDbDataAdapter oda = new OleDbDataAdapter(strEXcel, myconn);
                        DataSet ds = new DataSet();
                        // The DataTable is named "[Sheet1$]" with the brackets, so every later
                        // lookup uses that exact key.
                        oda.Fill(ds, "[Sheet1$]");
                        myconn.Close();
                        //循环读取Excel里的数据
                        int countrow = ds.Tables["[Sheet1$]"].Rows.Count;
                        for (int i = 0; i < countrow; i++)
                        {
                            // Unit ID 1 is the fallback for a blank unit cell or a unit that
                            // cannot be found even after creation.
                            int unitid = 1;

                            // Columns are looked up by their header text; a missing header makes
                            // the DataRow indexer throw, and an empty cell reads as an empty
                            // string.
                            string Pro_Name = ds.Tables["[Sheet1$]"].Rows[i]["商品名称"].ToString();
                            string Pro_NO = ds.Tables["[Sheet1$]"].Rows[i]["商品编码"].ToString();
                            string Pro_unit = ds.Tables["[Sheet1$]"].Rows[i]["单位"].ToString();
                            string Pro_ShopPrice = ds.Tables["[Sheet1$]"].Rows[i]["商城价"].ToString(); //商城价
                            string Pro_MarketPrice = ds.Tables["[Sheet1$]"].Rows[i]["市场参考价"].ToString(); //市场参考价
                            string Pro_Weight = ds.Tables["[Sheet1$]"].Rows[i]["重量(Kg)"].ToString();  //重量                            
                            string Pro_Stock = ds.Tables["[Sheet1$]"].Rows[i]["库存数量"].ToString(); //库存数量
                            string Pro_Alarm = ds.Tables["[Sheet1$]"].Rows[i]["库存报警下限"].ToString(); //库存报警下线
                            string Pro_Maker = ds.Tables["[Sheet1$]"].Rows[i]["生产商"].ToString();
                            string Pro_Description = ds.Tables["[Sheet1$]"].Rows[i]["商品简介"].ToString();
                            string Pro_Content = ds.Tables["[Sheet1$]"].Rows[i]["商品介绍"].ToString();
                            string Pro_AuditCount = ds.Tables["[Sheet1$]"].Rows[i]["上架数量"].ToString(); //上架数量 审核数量

                            #region 数据库写入操作
                            //声明Product型对象，ProductClass型对象等等
                            PelneLor.BLL.Product bll = new PelneLor.BLL.Product();
                            PelneLor.Model.Product model = new PelneLor.Model.Product();
                            PelneLor.Model.Pro_Unit model_Unit = new PelneLor.Model.Pro_Unit();
                            PelneLor.BLL.Pro_Unit bll_Unit = new PelneLor.BLL.Pro_Unit();

                            #region 单位

                            if (Pro_unit.Trim() != string.Empty)
                            {
                                // The lookup uses the trimmed name; the first match wins if
                                // several units share it.
                                List<PelneLor.Model.Pro_Unit> resultList = bll_Unit.GetListByColumn("Unit_Name", Pro_unit.Trim());
                                if (resultList.Count > 0)
                                {
                                    unitid = Convert.ToInt32(resultList[0].ProU_ID);
                                }
                                else
                                {
                                    // The untrimmed cell text is stored as the name. The list is
                                    // then queried again because Create's ID is not used here.
                                    model_Unit.ProU_Name = Pro_unit;
                                    model_Unit.ProU_Descriptoin = string.Empty;
                                    model_Unit.ProU_Order = 0;
                                    bll_Unit.Create(model_Unit);
                                    List<PelneLor.Model.Pro_Unit> resultList2 = bll_Unit.GetListByColumn("Unit_Name", Pro_unit.Trim());
                                    if (resultList2.Count > 0)
                                    {
                                        unitid = Convert.ToInt32(resultList2[0].ProU_ID);
                                    }
                                }
                            }

                            #endregion

                            model.ProP_ID = string.Empty;
                            model.Pro_PValues = string.Empty;
                            model.Pro_CID = "";
                            model.Brand_ID = 0;
                            model.Pro_Name = Pro_Name;  //商品名称
                            model.Pro_MOdel = string.Empty;
                            //商品编码
                            model.Pro_NO = Pro_NO;
                            model.Pro_KeyWord = string.Empty;
                            model.Pro_Description = Pro_Description;
                            // Empty numeric cells become 0; text that is not a number makes
                            // Convert throw, and the catch below rethrows it.
                            model.Pro_ShopPrice = Pro_ShopPrice != string.Empty ? Convert.ToDecimal(Pro_ShopPrice) : 0;
                            model.Pro_MarketPrice = Pro_MarketPrice != string.Empty ? Convert.ToDecimal(Pro_MarketPrice) : 0;
                            PelneLor.BLL.MemberRand bll_MemberRank = new PelneLor.BLL.MemberRand();
                            // Member ranks are fetched again for every row, so each product gets
                            // the rank list current at its own insert.
                            List<PelneLor.Model.MemberRand> resultList_MemberRank = bll_MemberRank.GetAll();
                            string Discount = "-1"; //会员折扣
                            string Rank_ID = "";

                            #region 会员折扣为-1

                            // Rank IDs are joined with commas, and Discount gains ",-1" per rank
                            // on top of its starting "-1". With ranks 3 and 5 this gives "3,5" and
                            // "-1,-1,-1".
                            if (resultList_MemberRank.Count > 0)
                            {
                                for (int j = 0; j < resultList_MemberRank.Count; j++)
                                {
                                    if (Rank_ID == string.Empty)
                                    {
                                        Rank_ID = resultList_MemberRank[j].Rank_ID.ToString();
                                    }
                                    else
                                    {
                                        Rank_ID = Rank_ID + "," + resultList_MemberRank[j].Rank_ID.ToString();
                                    }
                                    Discount = Discount + ",-1";
                                }
                            }

                            #endregion

                            // Continuing the example, the stored value is "3,5|-1,-1,-1". With no
                            // ranks it is "|-1".
                            model.Pro_RatingDiscount = Rank_ID + "|" + Discount;
                            model.Pro_VirtualCurrencies = 0;  //积分
                            model.Pro_Integral = 0;  //绑定赠送积分
                            model.Pro_SmallImages = string.Empty;
                            model.Pro_MarkPic = string.Empty;
                            model.Pro_Content = Pro_Content;  //商品介绍
                            model.Pro_MetaKeywords = string.Empty;
                            model.Pro_MetaDescription = string.Empty;
                            model.Pro_MetaTitle = string.Empty;
                            model.Pro_Weight = Pro_Weight != string.Empty ? Convert.ToDecimal(Pro_Weight) : 0; //重量
                            model.Pro_WeightUnit = 1;  //重量计数单位
                            model.Pro_Stock = Pro_Stock != string.Empty ? Convert.ToInt32(Pro_Stock) : 0;  //库存数量
                            model.ProU_ID = unitid;
                            model.Pro_Alarm = Pro_Alarm != string.Empty ? Convert.ToInt32(Pro_Alarm) : 0; //库存预警
                            model.Pro_AuditCount = Pro_AuditCount != string.Empty ? Convert.ToInt32(Pro_AuditCount) : 0; //上架数量
                            // Imported products are stored as not yet audited (value 2).
                            model.Pro_Audit = 2;  //1审核  2未审核
                            model.Pro_State = "0|0|0|0|0|0|";
                            model.Pro_Designation = "1|0|0|0|0|";
                            model.Pro_RelatingProID = "0";
                            model.Pro_RelatingArtID = "0";
                            model.Pro_CreateTime = DateTime.Now;
                            model.Pro_UpdateTime = DateTime.Now;
                            model.Pro_onClicks = 0;
                            model.Pro_IsAllowComment = 0;  //是否允许点评
                            model.Pro_SaleNum = 0;  //累加销售数量
                            model.Pro_CostPrice = 0;//默认成本价格
                            model.Pro_AutoUp = DateTime.Now;  //自动上架时间
                            model.Pro_AutoDown = DateTime.Now; //自动下架时间
                            model.Pro_IsAuto = 0; //0是   1否  否取AutoUp AutoDow值进行日常上架
                            model.Pro_SaleType = 1;  //销售方式 1商城销售，2积分商城 ，3团购，4抢购，5预购，6组合
                            model.Pro_IntegralPrice = 0; //积分商城售价，无需等于0  
                            model.Pro_PutoutID = 0; //提供者编号 添加操作为【-1】 其他默认为【0】
                            model.Pro_Area = string.Empty;//省市新添加
                            model.Pro_PutoutTypeId = 0; //0为平台 1为商城    商品是那个提供的
                            // Each row is inserted on its own, so rows created before a failing
                            // row remain in the database.
                            bll.Create(model);

                            #endregion
                            // Counts only rows that reached Create, and that count is the number
                            // reported below.
                            countorder++;  //计算导入多少条数据
                        }
                    }
                    else
                    {
                        bp.PageError("你选择的文件不是Excel!或者版本过低!", "Product_List.aspx");
                    }
                }
                catch (Exception ex)
                {
                    // The exception is rethrown, so the delete and success message below are
                    // skipped when import fails.
                    throw ex;
                }
                #endregion

                // Removes the uploaded copy once its rows have been read into the DataSet.
                System.IO.File.Delete(Server.MapPath("file/") + filename);  //删除保存到本地服务器上的Excel文件
                #region  导入成功或者失败提示
                bp.PageRight("导入成功，共导入" + countorder.ToString() + "条商品信息。", "Product_List.aspx");
                #endregion
            }
        }
    }
}
