/*
 * Renders shop-facing HTML from database rows: a directory of shops grouped by top-level category,
 * one shop's page built from its stored template, and a shop search result list with its pager.
 * Shop_ReplaceDynamicTag finds a shop by its TWODomainName and follows its style to a CSS row, a
 * theme row and a page template. It fills the [#...#] placeholders and then hands the text to
 * ShopCustomTag. ShopCustomTag expands the {#...#} tags it knows and leaves the rest for
 * TemplateDo.PelneLor_ReplaceDynamicTag, which calls GetShopTypeTOItems for {#PelneLor_ShopType#}.
 * ShopSearch reads its filters from the current HTTP request and appends the pager built by Page.
 */
namespace PelneLor.TemplateAction
{
	using System;
	using System.Text;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using PelneLor.DBUtility;


	public class ShopTemplate
	{
		#region 获取店铺公共分类
		/// <summary>
		/// 取得店铺公共分类
		/// </summary>
		/// <returns></returns>
		public string GetShopTypeTOItems()
		{
			// Builds one block for each top-level category (ProC_FatherID 0), and an empty
			// category list gives an empty string. Each block shows the category name, the count
			// from GetShopByShopTypeID in parentheses, a more link and the shop entries for that
			// category.
			PelneLor.BLL.Pro_Categories Bll = new PelneLor.BLL.Pro_Categories();
			StringBuilder builder = new StringBuilder();
			System.Collections.Generic.List<PelneLor.Model.Pro_Categories> list = Bll.GetListByColumn("ProC_FatherID", 0);
			if (list.Count > 0)
			{
				foreach (PelneLor.Model.Pro_Categories modelPre in list)
				{
					int totalAnnal = 0;//统计记录数
					// dataType 1 selects the only layout GetShopByShopTypeID writes, and 8 is
					// passed as its size argument. totalAnnal receives the first out count of the
					// shop query.
					string shop = GetShopByShopTypeID(1, modelPre.ProC_ID, 8, out totalAnnal);
					builder.Append("<ul class=\"shop_rgnav2\">");
					builder.Append("<ul class=\"shop_rgnav2_nav1\">");
					builder.Append(string.Format("<li id=\"shop_rgnav2_nav1le\"><span>{0}</span>({1}) </li>", modelPre.ProC_CategroiesName, totalAnnal));
					// The more link's href is the bare category ID, so it resolves relative to the
					// current page.
					builder.Append(string.Format("<li class=\"shop_rgnav2_nav1rg\"><a href=\"{0}\">更多>></a></li>", modelPre.ProC_ID));
					builder.Append("</ul>");
					builder.Append("<ul class=\"shop_rgnav2_nav2\">");
					builder.Append(  shop);
					builder.Append("</ul>");
				}
			}
			return builder.ToString();
		}

		/// <summary>
		///返回某类目下的店铺
		/// </summary>
		private string GetShopByShopTypeID(int dataType, int CID, int size, out int int1)
		{
			// Queries shops whose ShopType equals CID, passing size and 0 to GetPages, and copies
			// GetPages' first out count to int1. Only dataType 1 writes markup; any other value
			// still runs the query and sets int1, but returns an empty string.
			StringBuilder builder = new StringBuilder();
			PelneLor.BLL.PelneLor_Shop Shop = new PelneLor.BLL.PelneLor_Shop();
			int tableRecordCount = 0;
			System.Collections.Generic.List<PelneLor.Model.PelneLor_Shop> shop = Shop.GetPages(("ShopType=" + CID), size, 0, out int1, out tableRecordCount);

			switch (dataType)
			{
				case 1:
					foreach (PelneLor.Model.PelneLor_Shop shopPre in shop)
					{
						builder.Append("<ul>");
						builder.Append(string.Format("<li><a href=\"#\"><img src=\"{0}\" style=\"width:82px; height:43px\" border=\"0\"/></a></li>", shopPre.ShopSign));
						// [$WebUrl$] is emitted as literal text, and nothing in this class
						// replaces it. The link carries TWODomainName as UIN, the same key
						// Shop_ReplaceDynamicTag uses to find a shop.
						builder.Append(string.Format("<li><a href=\"[$WebUrl$]Shop/Shop.aspx?UIN={0}&PAGECONTENT=1\">{1}</a></li>", shopPre.TWODomainName, shopPre.ShopName));
						builder.Append("</ul>");

					}
					break;
			}


			return builder.ToString();

		}
		#endregion


		#region 获取店铺模板
		public string Shop_ReplaceDynamicTag(string TWODomainName, int STPageID)
		{
			// These locals hold the values for the [#...#] placeholders. A lookup that finds no
			// row leaves its values at these defaults, and the placeholder is still replaced, with
			// 0 or an empty string.
			int TID = 0;
			int SCID = 0;
			string SCPath = "";
			string TDec = "";
			int ItemsGoodman=0;
			string ShopName = "";
			string LoginTime = "";//最后登陆时间采用用户信息最后一次更新时间。
			int CreditStanding=0;
			int ItemNumber = 0;
			string OpenShopTime="";
			string ShopLocation="";
			int AttestationState=0;
			PelneLor.BLL.PelneLor_Shop shop = new PelneLor.BLL.PelneLor_Shop();
			// Only the first shop with this TWODomainName is used. A missing shop returns one
			// literal message, and a State other than 1 returns the other. Both messages are
			// non-empty, so callers such as TemplateDo.GetShopContent pass them on as page text.
			System.Collections.Generic.List<PelneLor.Model.PelneLor_Shop> listShop = shop.GetListByColumn("TWODomainName", TWODomainName);
			if (listShop.Count > 0)
			{

				// 未被审核返回"店铺未被审核"
				if (listShop[0].State.Value == 1)
				{
					SCID = listShop[0].ShopStyle.Value;//获得风格
					ItemsGoodman = listShop[0].UID.Value;//店铺货品管理员
					ShopName = listShop[0].ShopName;
					OpenShopTime = listShop[0].AddTime.Value.ToShortDateString();//开店时间
					CreditStanding = listShop[0].PrestigeRank;//信誉等级
					AttestationState = listShop[0].AttestationState.Value;
				}
				else
				{
					///返回"店铺未被审核"
					return "店铺未被审核";
				}
			}
			else
			{
				///返回"店铺不存在"
				return "店铺不存在";
			}
			PelneLor.BLL.ComMembers comMember = new PelneLor.BLL.ComMembers();
			// The shop's UID links it to its member and user records, and only the first row of
			// each is read. A missing row leaves ShopLocation or LoginTime empty.
			System.Collections.Generic.List<PelneLor.Model.ComMembers> listComMember = comMember.GetListByColumn("UID", ItemsGoodman);
			if (listComMember.Count > 0)
			{
				ShopLocation = listComMember[0].Province;// 店铺所在地
			}
			PelneLor.BLL.UserCommon userCommon = new PelneLor.BLL.UserCommon();
			System.Collections.Generic.List<PelneLor.Model.UserCommon> listUserCommon = userCommon.GetListByColumn("UID", ItemsGoodman);
			if (listUserCommon.Count > 0)
			{
				LoginTime = listUserCommon[0].UUpdate.Value.ToShortDateString();
			}
			
	
			///获得样式CSS文件的名称、路径和主题ID
			string strSqlCSS = "Select * from PelneLor_ShopCss where SCState=1 and SCID=" + SCID;
			// The style chain runs from ShopStyle to the CSS row (SCID, SCState 1), then to the
			// theme row (TID, TState 1), then to the template rows (TID and STPageID). With no
			// active CSS row, TID stays 0 and SCPath stays empty, and the later queries run with
			// TID 0.
			SqlDataReader drCSS = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSqlCSS);
			if (drCSS.Read())
			{
				TID = Convert.ToInt32(drCSS["TID"]);
				SCPath = drCSS["SCPath"].ToString();
			}
			drCSS.Close();


			///获得模板样式名称
			string strSqlTheme = "Select * from PelneLor_ShopThemes where TState=1 and TID=" + TID;
			SqlDataReader drTheme = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSqlTheme);
			if (drTheme.Read())
			{
				TDec = drTheme["TDec"].ToString();

			}
			drTheme.Close();


			///获得页面内容
			string strSqlCont = "";
			string shopPageContent = "";
			SqlDataReader drCont;
			try
			{
				strSqlCont = "select STContent from PelneLor_ShopTemplates where TID=" + TID + " and STPageID=" + STPageID;
				drCont = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strSqlCont);
				
				// Every matching template row is processed, but each one overwrites
				// shopPageContent, so only the last row's result is returned. With no row, the
				// method returns an empty string.
				while (drCont.Read())
				{
					shopPageContent = drCont[0].ToString();

					// For TDec "blue" and SCPath "red", [#ShopThemes#] becomes
					// Skins/ShopThemes/blue/red/style.css and [#ShopPic#] becomes
					// Skins/ShopThemes/blue/red.
					shopPageContent = shopPageContent.Replace("[#ShopThemes#]", "Skins/ShopThemes/" + TDec + "/" + SCPath + "/style.css");////调用主题样式表

					shopPageContent = shopPageContent.Replace("[#ShopPic#]", "Skins/ShopThemes/" + TDec + "/" + SCPath);////调用图片目录

					shopPageContent = shopPageContent.Replace("[#ItemsGoodman#]", ItemsGoodman.ToString());////替换店铺货品管理员

					shopPageContent = shopPageContent.Replace("[#LoginTime#]", LoginTime.ToString());////替换最后登陆时间

					shopPageContent = shopPageContent.Replace("[#CreditStanding#]", CreditStanding.ToString());////替换信誉等级

					shopPageContent = shopPageContent.Replace("[#ItemNumber#]", ItemNumber.ToString());////替换宝贝基数

					shopPageContent = shopPageContent.Replace("[#OpenShopTime#]", OpenShopTime.ToString());////替换开店时间

					shopPageContent = shopPageContent.Replace("[#ShopLocation#]", ShopLocation.ToString());////替换店铺所在地

					shopPageContent = shopPageContent.Replace("[#AttestationState#]", AttestationState.ToString());////店铺认证

					// {#...#} tags are expanded only after the [#...#] placeholders. A placeholder
					// written inside a tag's parameters is therefore already filled in when the
					// tag is parsed.
					shopPageContent = ShopCustomTag(shopPageContent);
					
				}
				drCont.Close();			
			}
			catch
			{
			}
			// An exception in the content stage is swallowed. The method then returns whatever was
			// built before it, which is empty if no row had been reached.
			return shopPageContent;
		}
		#endregion

		#region 放置自定义标签
		/// <summary>
		/// 店铺动态化自定义标签
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string ShopCustomTag(string code)
		{
			// A tag is either {#Name*p1,p2,...#} with parameters or {#Name#} without. The lazy .*?
			// makes two tags on the same line match separately.
			string rule = @"{#(.*?)#}";
			StringBuilder sbTempCode = new StringBuilder();
			sbTempCode.Append(code);
			// Matches are taken from the text as it was on entry, so tags inside inserted output
			// are not expanded here. StringBuilder.Replace swaps every copy of a tag, so a
			// repeated tag is filled on its first match and later matches find nothing left to
			// replace.
			System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(sbTempCode.ToString(), rule);
			foreach (System.Text.RegularExpressions.Match match in matches)
			{
                DynamicTag dynamicTagObj = new DynamicTag();
				string customTag = "";
				customTag = match.ToString();
				int first = customTag.ToString().IndexOf("{#") + 2;
				int last = customTag.ToString().IndexOf("#}");
				// Any '*' in the tag sends it to this branch. The name is the text before the
				// first '*', and the parameter part is the text after it, split on commas.
				if (customTag.ToString().Substring(first, last - first).ToString() != null && customTag.IndexOf("*") != -1)
				{
					string tagContent = customTag.ToString().Substring(first, last - first);
					string[] tagcStuff = tagContent.Split('*');
					string tagName = tagcStuff[0].ToString();
					string tagPara = tagcStuff[1].ToString();
					// An empty parameter part makes GetTagID return null. The first index into it
					// then fails inside the try below and is reported like a bad parameter.
					string[] tagParaArray = TemplateDo.GetTagID(tagPara);
					try
					{
                        switch (tagName)
						{
							case "PelneLor_ProClass":
                                // PelneLor_ProClass needs nine parameters: four integers, three
                                // strings, then two integers, e.g.
                                // {#PelneLor_ProClass*1,0,5,10,a,b,c,2,3#}. Fewer parts, or a
                                // non-numeric value in an integer slot, throws.
                                sbTempCode = sbTempCode.Replace(customTag.Trim(), dynamicTagObj.PelneLor_ProClass(Convert.ToInt32(tagParaArray[0]), Convert.ToInt32(tagParaArray[1]), Convert.ToInt32(tagParaArray[2]), Convert.ToInt32(tagParaArray[3]), Convert.ToString(tagParaArray[4]), Convert.ToString(tagParaArray[5]), Convert.ToString(tagParaArray[6]), Convert.ToInt32(tagParaArray[7]), Convert.ToInt32(tagParaArray[8])));
								break;
						}
					}

					catch (System.Exception e)
					{
						// The error text is written straight into the current HTTP response, and
						// the tag is left in the text.
						System.Web.HttpContext.Current.Response.Write("PelneLor_ReplaceDynamicTag，可能您的" + tagName + "标签参数对应出现错误，导致动态替换用户书写的标签出错！" + e.Message);
					}
				}
				else
				{
					// A tag without parameters must match the whole {#...#} text exactly. Unknown
					// tags stay in the text for TemplateDo.PelneLor_ReplaceDynamicTag.
					switch (customTag)
					{
						case "{#PelneLor_ShopSearch#}":
							// ShopSearch is called outside any try, so its exceptions propagate
							// out of ShopCustomTag.
							sbTempCode = sbTempCode.Replace(customTag, ShopSearch());
							break;
				}
			}
			}
			return sbTempCode.ToString();
        }

		public string ShopSearch()
		{
			// Reads City, Category, Key, Type and Page from the request, with defaults of 0, 0,
			// empty, 0 and 1. It queries 20 shops per page and returns the shop entries followed
			// by the pager. A non-numeric value in any of the integer fields makes Convert.ToInt32
			// throw.
			PelneLor.BLL.PelneLor_Shop Shop = new PelneLor.BLL.PelneLor_Shop();
			StringBuilder builder = new StringBuilder();
			string page = "";
			string strWhere = "1=1";
			string order = "";
			int city = 0;
			int Category = 0;
			string Key = "";
			int type = 0;
			int pageindex = 1;
			if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["City"]))
			{
				city = Convert.ToInt32(System.Web.HttpContext.Current.Request["City"]);
			}
			if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["Category"]))
			{
				Category = Convert.ToInt32(System.Web.HttpContext.Current.Request["Category"]);
			}
			if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["Key"]))
			{
				Key = System.Web.HttpContext.Current.Request["Key"];
			}
			if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["Type"]))
			{
				type = Convert.ToInt32(System.Web.HttpContext.Current.Request["Type"]);
			}
			if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["Page"]))
			{
				pageindex = Convert.ToInt32(System.Web.HttpContext.Current.Request["Page"]);
			}
			// The province condition is always added, so a request without City filters on
			// province 0. Category adds a condition only when it is above 0.
			strWhere += " and C.Province=" + city;
			if (Category > 0) strWhere += " and S.Categories=" + Category;
			// Key is used only with Type 1 (exact ShopName) or Type 2 (exact UserName); any other
			// Type ignores it.
			switch (type)
			{
				case 1:
					if (!string.IsNullOrEmpty(Key))
					{

						strWhere += " and S.ShopName='" + PelneLor.Common.WebUtility.InputText(Key) + "'";
					}
					break;
				case 2:
					if (!string.IsNullOrEmpty(Key))
					{
						strWhere += " and U.UserName='" + PelneLor.Common.WebUtility.InputText(Key) + "'";
					}
					break;

			}
			int totalCount=0;
			int pageCount=0;
			System.Data.DataSet ds = Shop.GetPages(strWhere, pageindex, 20, out totalCount, out pageCount,order);
			// Example: City=3, Category=0, an empty Key and Type=0 give
			// [$WebUrl$]Shop/ShopSearch.aspx?City=3&Category=0&Key=&Type=0. Page appends &Page=n
			// to this base.
			page = "[$WebUrl$]Shop/ShopSearch.aspx?City=" + city + "&Category=" + Category + "&Key=" + System.Web.HttpUtility.UrlEncode(Key) + "&Type=" + type;

			if (ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
			{
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					System.Data.DataRow row = ds.Tables[0].Rows[i];
					builder.Append("<ul>");
					builder.Append(string.Format("<li><a href=\"#\"><img src=\"{0}\" style=\"width:82px; height:43px\" border=\"0\"/></a></li>", row["ShopSign"]));
					builder.Append(string.Format("<li><a href=\"[$WebUrl$]Shop/Shop.aspx?UIN={0}&PAGECONTENT=1\">{1}</a></li>", row["TWODomainName"], row["ShopName"]));
					builder.Append("</ul>");
					
				}
			}
			builder.Append(Page(1, totalCount, pageCount, page, pageindex));
			return builder.ToString();
		}


		/// <summary>
		/// 分页
		/// </summary>
		private string Page(int dataType, int annalCount, int pageCount, string condition, int currentPage)
		{
			// Only dataType 1 produces markup. annalCount is the total record count, pageCount the
			// number of pages, condition the base URL, and currentPage the 1-based page being
			// shown.
			StringBuilder builder = new StringBuilder();
			switch (dataType)
			{
				case 1:
					builder.Append("");
					builder.Append("<table class=\"searchResultPager\">");
					builder.Append("<tr>");
					builder.Append("<td>");
					builder.Append("共有<span class=\"searchResultCountStyle\">" + annalCount + "</span>条记录" + "&nbsp;&nbsp;" + "总计<span class=\"searchResultCountPageCount\">" + pageCount + "</span>页" + "&nbsp;&nbsp;" + "当前是第<span class=\"searchResultCountPageIndex\">" + currentPage + "</span>页");
					builder.Append("</td>");
					builder.Append("<td>");
					// Example with pageCount 3 and currentPage 3: first links to page 1, previous
					// links to page 2, next is plain text and no last link is written. With
					// currentPage 1, previous is plain text while next and last link to pages 2
					// and 3.
					if (pageCount > 1)
					{
						builder.Append("&nbsp;&nbsp;" + "<a href=\"" + condition + "&Page=1\" title=\"查看第一页\">第一页</a>" + "&nbsp;&nbsp;");
						
					}
					else
					{
						builder.Append("&nbsp;&nbsp;" + "首页" + "&nbsp;&nbsp;");
					}
					if (currentPage > 1)
					{
						builder.Append("<a href=\"" + condition + "&Page=" + (currentPage - 1) + "\" title=\"查看上一页\">上一页</a>" + "&nbsp;&nbsp;");
					}
					else
					{
						builder.Append("上一页" + "&nbsp;&nbsp;" );
					}
					if (currentPage + 1 <= pageCount)
					{
						builder.Append("<a href=\"" + condition + "&Page=" + (currentPage + 1) + "\" title=\"查看下一页\">下一页</a>" + "&nbsp;&nbsp;");
						builder.Append("<a href=\"" + condition + "&Page=" + pageCount + "\" title=\"查看最后一页\">最后一页</a>" + "&nbsp;&nbsp;");
					}
					else
					{
						builder.Append("下一页" + "&nbsp;&nbsp;");
					}
					
					builder.Append("</td>");
					builder.Append("<td>");
					// The select calls goToPage, which this markup does not define, so the hosting
					// page has to supply that script.
					builder.Append("跳转到" + "<" + "select" + " " + "name=" + "\"" + "startPage" + "\"" + " " + "onchange=" + "\"" + "goToPage(this.options[this.options.selectedIndex].value);" + "\"" + ">");
					// Writes one option per page, 1 through pageCount, with the current page
					// preselected. A pageCount of 0 gives an empty list.
					for (int i = 1; i <= pageCount; i++)
					{
						builder.Append("<option ");

						if (i == currentPage)
						{
							builder.Append("selected=\"selected\" ");
						}
						builder.Append("value=\"" + i + "\"" + ">" + "第" + i + "页" + "</option>");
					}
					builder.Append("<" + "/" + "select" + ">" + "\n");
					builder.Append("</td>");
					builder.Append("</tr></table>");
					break;
			}
			return builder.ToString();
		}
		#endregion
	}
}
