/*
 * Renders three kinds of template labels into HTML. Each method reads the label's inner template
 * from Label_Inserted and its settings from GetParamValue, queries rows through business-layer
 * objects, and replaces [#...] placeholders once per row. StoreType renders shop categories two
 * levels deep; a nested {#...#} block in the template supplies the per-child snippet. FreeLabel
 * returns its template unchanged, followed by a paging toolbar for a named free label. Comment
 * either builds a comment entry form or lists stored comments filtered by grade, type and sort
 * order. The methods share no state besides the template and the parameter lookup.
 */
using System;
using System.Linq;

namespace PelneLor.TemplateAction
{
	/// <summary>
	/// 解析标签
	/// </summary>
	public partial class LabelParse
	{
		/// <summary>
		/// 分类店铺
		/// </summary>
		/// <returns></returns>
		public string StoreType()
		{
			string pblhtm = Label_Inserted;
			// IsOmit turns on the "..." suffix only when it is exactly "true", lower case. It
			// applies to both category levels.
			string YX_IsOmit = GetParamValue("YX:IsOmit");
			string YX_LayoutMode = GetParamValue("YX:LayoutMode");
			string YX_SortMode = GetParamValue("YX:SortMode");
			string YX_SortField = GetParamValue("YX:SortField");
			string YX_ShowSeries = GetParamValue("YX:ShowSeries");
			string YX_OneRows = GetParamValue("YX:OneRows");
			string YX_OneColumn = GetParamValue("YX:OneColumn");
			string YX_OneMaxCharacter = GetParamValue("YX:OneMaxCharacter");
			string YX_TowRows = GetParamValue("YX:TowRows");
			string YX_TowColumn = GetParamValue("YX:TowColumn");
			string YX_TowMaxCharacter = GetParamValue("YX:TowMaxCharacter");


			//加载顺序
			string strSortField = " [order by] sort";
			// By default the list is ordered by the sort column. SortField replaces the column
			// name, and the "[order by]" token is passed to GetList as it stands. For example,
			// SortField "id" with ShowSeries "desc" gives " [order by] id desc".
			if (!string.IsNullOrEmpty(YX_SortField))  //排序字段
			{
				strSortField = " [order by] " + YX_SortField;
			}
			// ShowSeries, not SortMode, sets the direction. Any value other than exactly "desc",
			// empty included, gives ascending order.
			if (YX_ShowSeries == "desc")  //正序与反序
			{
				strSortField += " desc";
			} 
			else
			{
				strSortField += " asc";
			}

			// Rows and columns default to 1 when the parameter is missing or not numeric. Their
			// product caps how many top-level categories are fetched. For example, OneRows 2 and
			// OneColumn 5 give One_Count 10.
			int OneRows = 1;
			//获取第一排行数
			if (ChangeHope.Common.ValidateHelper.IsNumber(YX_OneRows))
			{
				OneRows = Convert.ToInt32(YX_OneRows);
			}
			//获取第一排列数
			int OneColumn = 1;
			if (ChangeHope.Common.ValidateHelper.IsNumber(YX_OneColumn))
			{
				OneColumn = Convert.ToInt32(YX_OneColumn);
			}
			//总数量
			int One_Count = OneRows * OneColumn;

			//获取第二排行数
			int TowRows = 1;
			// The second level uses the same defaults. TowRows 1 and TowColumn 4 allow up to 4
			// child categories under each parent.
			if (ChangeHope.Common.ValidateHelper.IsNumber(YX_TowRows))
			{
				TowRows = Convert.ToInt32(YX_TowRows);
			}
			//获取第二排列数
			int TowColumn = 1;
			if (ChangeHope.Common.ValidateHelper.IsNumber(YX_TowColumn))
			{
				TowColumn = Convert.ToInt32(YX_TowColumn);
			}
			//总数量
			int Tow_Count = TowRows * TowColumn;


			// Collects one rendered copy of the template for each top-level category. An empty
			// template skips all queries, and the fixed not-found text is returned.
			System.Text.StringBuilder strHTML = new System.Text.StringBuilder();
			if (!string.IsNullOrEmpty(pblhtm))
			{
				//正则提取第二级显示信息
				string RegularStr = "\\{\\#[\\s\\S]*?\\#\\}";  //提取内容正则
				string TemplateStr = pblhtm;//提取的原始字符串
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				//所有数据
				System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(
				  TemplateStr, RegularStr);
				// The lazy pattern matches each {# ... #} block separately. Stair_Label keeps the
				// whole block, markers included, so it can be replaced later. Second_Info keeps
				// only the inner text, which is the per-child template. Each match overwrites
				// both, so after the loop they hold the last block.
				string Second_Info = "";
				string Stair_Label = "";
				foreach (System.Text.RegularExpressions.Match match in matches)
				{
					//取得匹配循环里面的内容
					Stair_Label = match.ToString();
					//获取 子项模板目录 开始必须加2
					int str_start = Stair_Label.ToString().IndexOf("{#") + 2;
					//截取结束
					int str_end = Stair_Label.ToString().IndexOf("#}");
					
					//模板目录 不为空
					if (Stair_Label.ToString().Substring(str_start, str_end - str_start).ToString() != null)
					{
						 // The +2 skips the two-character "{#" marker. For
						 // "{#<li>[#SecondName]</li>#}", start is 2 and end is the index of "#}",
						 // so the extracted text is "<li>[#SecondName]</li>".
						 Second_Info = Stair_Label.ToString().Substring(str_start, str_end - str_start);
					}
				}
				PelneLor.Common.SysParameter SysParameterBLL = new PelneLor.Common.SysParameter();
			
				// The same category object serves both the top-level query and the child query for
				// each parent row.
				PelneLor.BLL.Shop.ShopCategory ShopCategoryBll=new PelneLor.BLL.Shop.ShopCategory();
				//类型
				ChangeHope.DataBase.DataByPage ShopCategory = ShopCategoryBll.GetList(strSortField, One_Count, "");
				// A null reader renders nothing, so the method returns the not-found text.
				if (ShopCategory.DataReader != null)
				{
					// Each top-level row gets its own full copy of the template.
					while (ShopCategory.DataReader.Read())
					{
						
						// A new builder for each parent keeps one parent's children out of the
						// next parent's output.
						System.Text.StringBuilder sbSecondStr = new System.Text.StringBuilder();
						// No child query runs when the template has no {#...#} block.
						if (Second_Info != "")
						{ 
							//第二级
							ChangeHope.DataBase.DataByPage ShopCategory_Second = ShopCategoryBll.GetList(strSortField, Tow_Count, " and pid=" + ShopCategory.DataReader["id"].ToString());
							// Children are those whose pid equals the current parent's id. They
							// use the same sort clause and are capped at Tow_Count.
							if (ShopCategory_Second.DataReader != null)
							{
								while (ShopCategory_Second.DataReader.Read())
								{
									// Replace returns a new string, so each child works on a copy
									// and Second_Info stays the untouched template for the next
									// child.
									string NewSecond_Info=Second_Info;
									//名称
									if (NewSecond_Info.IndexOf("[#SecondName]") > -1)
									{
										string ShopCategory_Second_name = ShopCategory_Second.DataReader["name"].ToString();
										
										// The child name is cut only when TowMaxCharacter is
										// numeric. SubStringAndAppend receives that length plus
										// either "..." or an empty suffix, depending on IsOmit.
										if (ChangeHope.Common.ValidateHelper.IsNumber(YX_TowMaxCharacter))
										{
											string ShowSum = "";
											if (YX_IsOmit == "true")
											{
												ShowSum = "...";
											}
											ShopCategory_Second_name = ChangeHope.Common.StringHelper.SubStringAndAppend(ShopCategory_Second_name, Convert.ToInt32(YX_TowMaxCharacter), ShowSum);
										}
										NewSecond_Info = NewSecond_Info.Replace("[#SecondName]", ShopCategory_Second_name);
									}
									//子项信息循环
									sbSecondStr.Append(NewSecond_Info);
								}
							}
						}

						

						// Starts from the unmodified template, so every category row gets fresh
						// placeholders.
						string NewStrID = pblhtm;
						//一级名称
						if (NewStrID.IndexOf("[#StairName]") > -1)
						{
							string ShopCategory_name = ShopCategory.DataReader["name"].ToString();

							// First-level names follow the same truncation rule, using
							// OneMaxCharacter.
							if (ChangeHope.Common.ValidateHelper.IsNumber(YX_OneMaxCharacter))
							{
								string ShowSum = "";
								if (YX_IsOmit == "true")
								{
									ShowSum = "...";
								}
								ShopCategory_name = ChangeHope.Common.StringHelper.SubStringAndAppend(ShopCategory_name, Convert.ToInt32(YX_OneMaxCharacter), ShowSum);
							}
							NewStrID = NewStrID.Replace("[#StairName]", ShopCategory_name);
						}
				
					
						//赋值子目录
						if (Stair_Label != "")
						{
							if (sbSecondStr.ToString() != null)
							{
								NewStrID = NewStrID.Replace(Stair_Label, sbSecondStr.ToString());
							}
							else
							{
								NewStrID = NewStrID.Replace(Stair_Label, "");
							}
						}
					
						//链接URL
						if (NewStrID.IndexOf("[#URL]") > -1)
						{
							// The link targets the shoplist page under shop/, with the category id
							// passed as q_shoptype.
							string link = Common.UrlStr("shoplist", "q_shoptype=" + ShopCategory.DataReader["id"].ToString(), "shop/");

							NewStrID = NewStrID.Replace("[#URL]", link);
						}

						// Rows are appended in the order the reader returns them, which follows
						// the sort clause.
						strHTML.Append(NewStrID);
					}
				}
			}
			// An empty result, whether from an empty template or from no rows, becomes the fixed
			// not-found message.
			return strHTML.ToString() == string.Empty ? "暂未找到店铺类型!" : strHTML.ToString();
		}

		/// <summary>
		/// 自由标签
		/// </summary>
		/// <returns></returns>
		public string FreeLabel()
		{
			string pblhtm = Label_Inserted;
			string YX_ShowPage = GetParamValue("YX:ShowPage");//是否显分页
			string YX_ShowMode=GetParamValue("YX:ShowMode");  //显示模式 1自定义
			string YX_ShowRows = GetParamValue("YX:ShowRows");//显示行数
			string YX_ShowCols= GetParamValue("YX:ShowCols"); //显示列数
			string YX_ShowName=GetParamValue("YX:ShowName");  //显示名称
			System.Text.StringBuilder strHTML = new System.Text.StringBuilder();
			//设置默认值
			if (string.IsNullOrEmpty(YX_ShowRows) || !ChangeHope.Common.ValidateHelper.IsNumber(YX_ShowRows))
			{
				// Missing or non-numeric rows and columns fall back to "1", so Convert.ToInt32
				// below gets numeric text. For example, 3 rows and 4 columns give a Count of 12.
				YX_ShowRows = "1";
			}
			if (string.IsNullOrEmpty(YX_ShowCols) || !ChangeHope.Common.ValidateHelper.IsNumber(YX_ShowCols))
			{
				YX_ShowCols = "1";
			}
			//计算总数量
			int Count = Convert.ToInt32(YX_ShowRows) * Convert.ToInt32(YX_ShowCols);

			//业务类
			PelneLor.BLL.Templates.FreeLabel FreeLabelBLL=new PelneLor.BLL.Templates.FreeLabel();

			// The template is copied as it stands; this method substitutes no placeholders. The
			// only addition is the toolbar appended after it.
			strHTML.Append(pblhtm);
			//获取自由标签
			PelneLor.Model.Templates.FreeLabel FreeLabelModel = FreeLabelBLL.GetListByWhere(" free_name= '"+(YX_ShowName ?? "").Replace("'", "''")+"'").FirstOrDefault();

			// The lookup above doubles single quotes in the name before embedding it in the where
			// clause (O'Neil becomes O''Neil), and a null name becomes empty. Only the first match
			// is used. The toolbar is added only when ShowPage is exactly "true" and a label was
			// found.
			if (YX_ShowPage == "true" && FreeLabelModel != null)//判断是否分页
			{
					// The label's stored SQL runs with Count as the page size. Only its
					// ReceptionToolBar is used; the rows themselves are not rendered here.
					ChangeHope.DataBase.DataByPage DataByPage = FreeLabelBLL.GetListAll(FreeLabelModel.LabelSql, Count);
					strHTML.Append(DataByPage.ReceptionToolBar);
			}


			return strHTML.ToString(); ;
		}


		/// <summary>
		/// 评论
		/// </summary>
		/// <returns></returns>
		public string Comment()
		{
			string pblhtm = Label_Inserted;
			// Option chooses between building the form and listing comments. Any other value
			// returns the template unchanged.
			string YX_Option = GetParamValue("YX:Option");
			// SysParameter supplies the DummyPaht prefix put in front of image paths.
			PelneLor.Common.SysParameter SysParameter = new PelneLor.Common.SysParameter();

			switch (YX_Option)
			{
				case "CommentForm":
					// CommentType is "1" for a product and "2" for a store. The product id wins
					// when both query strings are present. With neither, both hidden values stay
					// empty.
					string CommentType = string.Empty;
					string CommentObjectId = string.Empty;

					//获取评论对象Id
					string q_productid = ChangeHope.WebPage.PageRequest.GetQueryString("q_productid");  //判断是否为商品评论
					string StoreId = ChangeHope.WebPage.PageRequest.GetQueryString("StoreId"); //判断是否为店铺评论

					if (q_productid != "")  //商品
					{
						CommentObjectId = q_productid;
						CommentType = "1";
					}
					else if (StoreId != "")//店铺
					{
						CommentObjectId = StoreId;
						CommentType = "2";
					}

					//判断内容
					if (!string.IsNullOrEmpty(pblhtm))
					{
						PelneLor.BLL.Accessories.CommentForm bll=new PelneLor.BLL.Accessories.CommentForm();

						
						//评分   
						if (pblhtm.IndexOf("[#form_Score]") > -1)
						{
							// Builds radios for scores 5 down to 1, with 5 preselected. Two hidden
							// fields carry the comment target's id and type; they are
							// attribute-encoded because both come from the query string.
							System.Text.StringBuilder strScore = new System.Text.StringBuilder();
							strScore.Append("<span>评分：</span><input type=\"radio\" name=\"Rating\" value=\"5\" id=\"Rating\" checked=\"checked\" />5分");
							strScore.Append("<input type=\"radio\" name=\"Rating\" value=\"4\" id=\"Rating\" />4分");
							strScore.Append("<input type=\"radio\" name=\"Rating\" value=\"3\" id=\"Rating\" />3分");
							strScore.Append("<input type=\"radio\" name=\"Rating\" value=\"2\" id=\"Rating\" />2分");
							strScore.Append("<input type=\"radio\" name=\"Rating\" value=\"1\" id=\"Rating\" />1分");
							strScore.Append("<input type=\"hidden\" name=\"CommentObjectId\" id=\"hiddenField\"  value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(CommentObjectId) + "\"/>");
							strScore.Append("<input type=\"hidden\" name=\"CommentType\" id=\"hiddenField\"  value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(CommentType) + "\"/>");
							pblhtm = pblhtm.Replace("[#form_Score]", strScore.ToString());
						}
						//标题
						if (pblhtm.IndexOf("[#form_title]") > -1)
						{
						   // Title, tag and button placeholders each become a fixed HTML snippet,
						   // replaced only if the template contains them.
						   pblhtm= pblhtm.Replace("[#form_title]", "<span>标题：</span><input name=\"txtTitle\" type=\"text\" /><span id=comTitle sytle='color:red;'>*</span>");
						}
						//标签
						if (pblhtm.IndexOf("[#form_lable]") > -1)
						{
							pblhtm = pblhtm.Replace("[#form_lable]", "<span>标签：</span><input name=\"txtTag\" type=\"text\"  /><span id=comTag sytle='color:red;'>*</span>");
						}
						//按钮
						if (pblhtm.IndexOf("[#form_button]") > -1)
						{
							pblhtm = pblhtm.Replace("[#form_button]", "<input  name=\"bu\" type=\"submit\"  value=\"提交\" />");
						}

						//判断表单项信息,和验证信息
						ChangeHope.DataBase.DataByPage dp = bll.GetList();

						// Every configured form item is read, but only items whose
						// [#CommentItem{id}] placeholder appears in the template are rendered. For
						// id 7, the placeholder is [#CommentItem7], the input is named
						// txtCommentItem7, and the hidden hfCommentItemID7 holds 7, which ties the
						// posted value to its item.
						if (dp.DataReader != null)
						{
							while (dp.DataReader.Read())
							{
								string CommId = dp.DataReader["id"].ToString();

								if (pblhtm.IndexOf("[#CommentItem" + CommId + "]") > -1)
								{
									//获取表单项
									PelneLor.Model.Accessories.CommentForm model = bll.GetModelID(int.Parse(dp.DataReader["id"].ToString()));
									// The type column picks the control: 1 is a select, 2 radios,
									// 3 checkboxes, 4 a text box and 5 a textarea. Any other type
									// leaves the placeholder in place.
									switch (dp.DataReader["type"].ToString())
									{
										//下拉选择
										case "1":
											string DropDownList = string.Empty;
											// datavalue holds one choice per line. For example,
											// "Red\nBlue" gives two options whose value and text
											// are the same.
											string[] content1 =dp.DataReader["datavalue"].ToString().Split('\n');

											DropDownList = "<span>" + dp.DataReader["filed"] + "：</span>";
											DropDownList = DropDownList + "<select name=\"txtCommentItem" + CommId + "\">";

											for (int i = 0; i < content1.Length; i++)
											{
												DropDownList = DropDownList + "<option value=\"" + content1[i] + "\">" + content1[i] + "</option>";
											}
											DropDownList += " </select>";
											DropDownList = DropDownList + "<input type=\"hidden\" name=\"hfCommentItemID" + CommId + "\" id=\"hiddenField\"  value=\"" + CommId + "\"/>";
											pblhtm = pblhtm.Replace("[#CommentItem" + CommId + "]", DropDownList);
											break;
										//单选
										case "2":
											string Radie = string.Empty;
											// Radios and checkboxes get one input per line of
											// datavalue, all sharing the name txtCommentItem{id},
											// so they form one group per item.
											string[] content2 = dp.DataReader["datavalue"].ToString().Split('\n');
											Radie = "<span>" + dp.DataReader["filed"] + "：</span>";
											for (int i = 0; i < content2.Length; i++)
											{
												Radie = Radie + "<input type=\"radio\" name=\"txtCommentItem" + CommId + "\" id=\"txtCommentItem" + CommId + "\" />" + content2[i];
											}
											Radie = Radie + "<input type=\"hidden\" name=\"hfCommentItemID" + CommId + "\" id=\"hiddenField\"  value=\"" + CommId + "\"/>";
											pblhtm = pblhtm.Replace("[#CommentItem" + CommId + "]", Radie);
											break;
										//多选
										case "3":
											string Checkbox = string.Empty;
											string[] content3 = dp.DataReader["datavalue"].ToString().Split('\n');
											Checkbox = "<span>" + dp.DataReader["filed"] + "：</span>";
											for (int i = 0; i < content3.Length; i++)
											{
												Checkbox = Checkbox + "<input type=\"checkbox\" name=\"txtCommentItem" + CommId + "\" id=\"txtCommentItem" + CommId + "\" />" + content3[i];
											}
											Checkbox = Checkbox + "<input type=\"hidden\" name=\"hfCommentItemID" + CommId + "\" id=\"hiddenField\"  value=\"" + CommId + "\"/>";
											pblhtm = pblhtm.Replace("[#CommentItem" + CommId + "]", Checkbox);
											break;
										//问题答案
										case "4":
											string problemQ = string.Empty;
											problemQ = "<span>" + dp.DataReader["filed"] + "：</span>";
											// Free-text items get a single text box. The hidden id
											// field follows it, just as in the other types.
											problemQ = problemQ + "<input name=\"txtCommentItem" + CommId + "\" type=\"text\" />" + "<input type=\"hidden\" name=\"hfCommentItemID" + CommId + "\" id=\"hiddenField\"  value=\"" + CommId + "\"/>";
											pblhtm = pblhtm.Replace("[#CommentItem" + CommId + "]", problemQ);
											break;
										//多行文本
										case "5":
											string aarea = string.Empty;
											aarea = "<span>" + dp.DataReader["filed"] + "：</span><br/>";
											// A multi-line item puts a line break after its
											// caption and then a fixed 45x5 textarea.
											aarea = aarea + "<textarea name=\"txtCommentItem" + CommId + "\" id=\"textarea\" cols=\"45\" rows=\"5\"></textarea>" + "<input type=\"hidden\" name=\"hfCommentItemID" + CommId + "\" id=\"hiddenField\"  value=\"" + CommId + "\"/>";
											pblhtm = pblhtm.Replace("[#CommentItem" + CommId + "]", aarea);
											break;

									}
								}

							}
						}
					}
					break;
				case "CommentInfo":
					string ShowMode = GetParamValue("YX:ShowMode");//显示模式
					string YX_CommentLevel = GetParamValue("YX:CommentLevel");//评论等级
					string YX_CompositorType = GetParamValue("YX:CompositorType");//升序降序
					string YX_CompositorField = GetParamValue("YX:CompositorField");//排序字段

					// Rows and columns default to 1 when they are missing or not numeric. Their
					// product is the page size. For example, 3 rows and 2 columns fetch 6
					// comments.
					string YX_ShowRows = GetParamValue("YX:ShowRows");//显示行数
					string YX_ShowColumns = GetParamValue("YX:ShowColumns");//显示列数

					string YX_NameCharacter = GetParamValue("YX:NameCharacter");//文字显示长度
					string YX_WhetherPagination = GetParamValue("YX:WhetherPagination");//是否显示分页 隐藏分分页、

					string YX_TempletLayout = GetParamValue("YX:TempletLayout");//排列顺序 1横排 2竖排
					string YX_ContentCharacter = GetParamValue("YX:ContentCharacter");//点评内容字符串长度
					string YX_WhetherOmit = GetParamValue("YX:WhetherOmit");//是否显示省略号
					string sqlstring = string.Empty;

					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					//计数器
					int Row = 1;
					//获取行数
					if (!string.IsNullOrEmpty(YX_ShowRows))
					{
						if (ChangeHope.Common.ValidateHelper.IsNumber(YX_ShowRows))
						{
							Row = Convert.ToInt32(YX_ShowRows);
						}
					}
					//计数器
					int CrossRank = 1;
					//获取列数
					if (!string.IsNullOrEmpty(YX_ShowColumns))
					{
						if (ChangeHope.Common.ValidateHelper.IsNumber(YX_ShowColumns))
						{
							CrossRank = Convert.ToInt32(YX_ShowColumns);
						}
					}
					//总数量
					int Count = Row * CrossRank;
		
					//名称长度
					int NameCount = 8;
					//点评名称
					if (!string.IsNullOrEmpty(YX_NameCharacter))
					{
						if (ChangeHope.Common.ValidateHelper.IsNumber(YX_NameCharacter))
						{
							// NameCount defaults to 8 and sets the cut length for comment titles.
							NameCount = Convert.ToInt32(YX_NameCharacter);
						}
					}

					//点评内容字符串长度
					int ContentCharacter = 8;
					//点评内容
					if (!string.IsNullOrEmpty(YX_ContentCharacter))
					{
						if (ChangeHope.Common.ValidateHelper.IsNumber(YX_ContentCharacter))
						{
							ContentCharacter = Convert.ToInt32(YX_ContentCharacter);
						}
					}
					// Grade filter: 1 means any grade above 0, 2 exactly 5, 3 from 3 to 4, and 4
					// at most 2. Any other value adds no filter. Each fragment starts with " and "
					// so it can be appended to a where condition.
					switch (YX_CommentLevel)
					{
						case "1":
							sqlstring += " and grade > 0 ";
							break;
						case "2": 
							sqlstring += " and grade = 5 ";
							break;
						case "3": 
							sqlstring += " and grade between 3 and 4 ";
							break;
						case "4": 
							sqlstring += " and grade <= 2 ";
							break;
					}

					string order=string.Empty;
					//获取升序降序
					if (YX_CompositorType == "1")
					{ //反序
						// Only CompositorType "1" sorts descending; anything else sorts ascending.
						order = " desc ";
					}else //正序
					{ 
						order = " asc ";
					}
					//获取字段
					string OrderField = " id ";
					// Only "CreateDate" switches the order column to commenttime; every other
					// value sorts by id.
					if (YX_CompositorField == "CreateDate")
					{ //添加时间
						OrderField = " commenttime ";
					}

					// For example, CompositorType "1" with CompositorField "CreateDate" yields
					// "[order by]" followed by commenttime and desc.
					string orderby = " [order by] " + OrderField + " " + order;

					//获取点评类型
					switch (ShowMode)
					{
						//全部
						case "1":
							// ShowMode 1 lists all comments, 2 product comments, 4 store comments,
							// 5 the comments of the product in q_productid, and 3 a single
							// comment.
							break;
						//商品点评
						case "2":
                            sqlstring += " and type=1 ";
                            break;
						//店铺点评
						case "4":
                            sqlstring += " and type=2";
                            break;
						//商品全部点评
						case "5":
							string id = ChangeHope.WebPage.PageRequest.GetQueryString("q_productid");
							int productId;
							// A failed parse leaves productId at 0, so the filter becomes
							// commentid=0.
							int.TryParse(id, out productId);
							sqlstring += " and type=1 and commentid=" + productId;
                            break;
						//单个点评
						case "3":
							string commentid = ChangeHope.WebPage.PageRequest.GetQueryString("q_commentid");
							if (commentid != "")
							{
								int singleId;
								int.TryParse(commentid, out singleId);
								// This assigns rather than appends, so the grade filter above is
								// dropped for a single comment. With no q_commentid, the grade
								// filter stays.
								sqlstring = " and id=" + singleId;
							}
                            break;
					}


					// With an empty template no query runs, and the empty template is returned.
					if (!string.IsNullOrEmpty(pblhtm))
					{
						PelneLor.BLL.Accessories.CommentInfo bll = new PelneLor.BLL.Accessories.CommentInfo();
						PelneLor.BLL.Member.MemberAccount membe = new PelneLor.BLL.Member.MemberAccount();
						PelneLor.BLL.Member.MemberRank memberRank = new PelneLor.BLL.Member.MemberRank();

						//判断列表中的信息
						ChangeHope.DataBase.DataByPage dp = bll.GetList(orderby, Count, sqlstring);

						string sqlstr = string.Empty;

						if (dp.DataReader != null)
						{
							// k is incremented before use, so it counts rows from 1. It drives
							// both [#Comm_Count] and the row breaks.
							int k = 0;

							while (dp.DataReader.Read())
							{
								k++;
								string commentid = dp.DataReader["id"].ToString();
								//模板
								string NewStrID = pblhtm.ToString();
								//默认信息
								string name = "游客";	 //会员名称
								string MemberPic = "";   //会员等级图片
								string level = "游客";   //会员等级
								// The member is looked up by uid. When none is found, name and
								// level keep their guest defaults. The rank picture and name are
								// set only when the member's group maps to a rank.
								PelneLor.Model.Member.MemberAccount Memberinfo = membe.GetModel(int.Parse(dp.DataReader["uid"].ToString()));
								if (Memberinfo != null)
								{
									name = Memberinfo.UserId;
									PelneLor.Model.Member.MemberRank rank = memberRank.GetModel(int.Parse(Memberinfo.UserGroup.ToString()));
									if (rank != null)
									{

										MemberPic = SysParameter.DummyPaht + rank.LogoPic;
										level = rank.Name;
									}
								}
							
								//商品评论
								#region 商品评论
								string ProductName = string.Empty;//商品名称 
								string ProductPrice = string.Empty;//商品价格
								string ProductImgUrl = string.Empty;//商品图片
								string ProductId = string.Empty;   //商品ID
								// Product fields are filled only in ShowMode "2". In other modes,
								// including 5, the product placeholders become empty strings, and
								// the image URL is just the DummyPaht prefix.
								if (ShowMode == "2")
								{
									PelneLor.BLL.Product.ProductInfo Product = new PelneLor.BLL.Product.ProductInfo();
									PelneLor.Model.Product.ProductInfo ProdInfo = Product.GetModel(Convert.ToInt32(dp.DataReader["commentid"].ToString()));
									if (ProdInfo != null)
									{
										ProductName = ProdInfo.pro_Name;
										ProductPrice = ProdInfo.pro_ShopPrice.ToString();
										ProductImgUrl = ProdInfo.pro_Thumbnail;
										ProductId = ProdInfo.pro_ID.ToString();
									}
								}
								if (NewStrID.IndexOf("[#Comment_Product_Images_Url]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Product_Images_Url]", SysParameter.DummyPaht + ProductImgUrl);
								}

								if (NewStrID.IndexOf("[#Comment_Product_Name]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Product_Name]", ProductName);
								}

								if (NewStrID.IndexOf("[#Comment_Product_Price]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Product_Price]", ProductPrice);
								}


								if (NewStrID.IndexOf("[#Comment_Product_Url]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Product_Url]", Common.UrlStr("productcontent", "q_productid=" + ProductId, "product/"));
								}
								#endregion
							
								//店铺评论
								#region 店铺评论
								string StoreName = string.Empty;//店铺名称 
								string StorepPrice = string.Empty;//店铺招牌图片

								string ShopId = string.Empty;   //店铺Id
								string UId = string.Empty;  //会员Id

								// Store fields are filled only in ShowMode "4"; other modes leave
								// them empty.
								if (ShowMode == "4")
								{
									PelneLor.BLL.Shop.Shop shop = new PelneLor.BLL.Shop.Shop();

									PelneLor.Model.Shop.Shop ShopInfo = shop.GetModelById(Convert.ToInt32(dp.DataReader["commentid"].ToString()));
									if (ShopInfo != null)
									{
										StoreName = ShopInfo.Shopname;
										StorepPrice = ShopInfo.Shopsign;
										ShopId = ShopInfo.Sid.ToString();
										UId = ShopInfo.Uid.ToString();
									}
								}

								if (NewStrID.IndexOf("[#Comment_Store_Images_Url]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Store_Images_Url]", SysParameter.DummyPaht + StorepPrice);
								}

								if (NewStrID.IndexOf("[#Comment_Store_Name]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comment_Store_Name]", StoreName);
								}

								if (NewStrID.IndexOf("[#Comment_Store_Url]") > -1)
								{
									// The store link passes StoreId and UserId, separated by ";".
									string url = Common.UrlStr("store_index", "StoreId=" + ShopId + ";UserId=" + UId, "shop/");

									NewStrID = NewStrID.Replace("[#Comment_Store_Url]", url);
								}
								#endregion

								//点评次数
								if (NewStrID.IndexOf("[#Comm_Count]") > -1)
								{
									// This value is the row's position on the page, not a count
									// read from the data. The third row shows "3".
									NewStrID = NewStrID.Replace("[#Comm_Count]",k.ToString());
								}

								//会员等级图片
								if (NewStrID.IndexOf("[#Member_LevelPic]") > -1)
								{
									// With no rank picture, a default image under DummyPaht is
									// used instead.
									if (String.IsNullOrEmpty(MemberPic))
									{
										MemberPic = SysParameter.DummyPaht + "images/NaughtImages.gif"; 
									}
									NewStrID = NewStrID.Replace("[#Member_LevelPic]", MemberPic);
								}

								//点评标题
								if (NewStrID.IndexOf("[#Comm_Title]") > -1&&dp.DataReader["title"].ToString()!=string.Empty&&dp.DataReader["title"].ToString()!=null)
								{
									// Here the omission flag must be exactly "True" with a capital
									// T. The title is cut to NameCount and then HTML-encoded. An
									// empty title, or a template without the placeholder, results
									// in an empty replacement.
									if (YX_WhetherOmit=="True")
									{
										NewStrID = NewStrID.Replace("[#Comm_Title]", System.Web.HttpUtility.HtmlEncode(ChangeHope.Common.StringHelper.SubStringAndAppend(dp.DataReader["title"].ToString(), NameCount,"...")));
									}
									else
									{
										NewStrID = NewStrID.Replace("[#Comm_Title]", System.Web.HttpUtility.HtmlEncode(ChangeHope.Common.StringHelper.SubString(dp.DataReader["title"].ToString(),NameCount)));
									}
								}else{
                                    NewStrID = NewStrID.Replace("[#Comm_Title]", "");
								}
								//增加时间
								if (NewStrID.IndexOf("[#Comm_DateTime]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comm_DateTime]", dp.DataReader["commenttime"].ToString());
								}

								//回复
								if (NewStrID.IndexOf("[#Reply_Count]") > -1)
								{
									// The reply count is always the constant "1".
									NewStrID = NewStrID.Replace("[#Reply_Count]", "1");
								}
								//点评内容
								if (NewStrID.IndexOf("[#Comm_Content]") > -1)
								{
									// The text is encoded first and "|br" is turned into <br>
									// afterwards. In the reverse order, the encoding would escape
									// the inserted tags.
									string content = System.Web.HttpUtility.HtmlEncode(dp.DataReader["contentlist"].ToString()).Replace("|br", "<br>");    
									NewStrID = NewStrID.Replace("[#Comm_Content]", content);
								}

								//点评名称
								if (NewStrID.IndexOf("[#Member_Name]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Member_Name]", name);
								}
								//点评等级
								if (NewStrID.IndexOf("[#Member_Level]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Member_Level]", level);
								}
								//点评标签
								if (NewStrID.IndexOf("[#Comm_Lable]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comm_Lable]", System.Web.HttpUtility.HtmlEncode(dp.DataReader["tag"].ToString()));
								}
								//回复(0)
								if (NewStrID.IndexOf("[#Comm_ReplyButton]") > -1)
								{
									// The button sends the browser to the commentreply page under
									// comment/ with this comment's q_commentid.
									NewStrID = NewStrID.Replace("[#Comm_ReplyButton]", "<input type=\"button\" name=\"button\" id=\"button\" value=\"回复(0)\"  onclick=\"javascript:window.location.href='" + Common.UrlStr("commentreply", "q_commentid=" + commentid, "comment/") + "'\"/>");
								}
								//回复链接
								if (NewStrID.IndexOf("[#Comm_ReplyLink]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comm_ReplyLink]", Common.UrlStr("commentreply", "q_commentid=" + commentid, "comment/"));
								}

								//鲜花
								if (NewStrID.IndexOf("[#Comm_Flowers]") > -1)
								{
									// Each counter is passed to operateComment and also shown.
									// Element ids are prefixed with operate, stand or oppose plus
									// the comment id, so each comment gets its own ids.
									NewStrID = NewStrID.Replace("[#Comm_Flowers]", "<span class=\"commentFlower\" id='operate" + commentid + "' onClick=\"operateComment('flower'," + commentid + "," + dp.DataReader["flowernum"].ToString() + ")\">鲜花[<span class=\"flowerCount\">" + dp.DataReader["flowernum"].ToString() + "</span>次]</span>");
								}
								//支持
								if (NewStrID.IndexOf("[#Comm_Support]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comm_Support]", "<span class=\"commentStand\" id=\"stand" + commentid + "\" onClick=\"operateComment('stand'," + commentid + "," + dp.DataReader["supportnum"].ToString() + ")\">支持[<span class=\"standCount\">" + dp.DataReader["supportnum"].ToString() + "</span>次]</span>");
								}   
								if (NewStrID.IndexOf("[#Comm_Combat]") > -1)
								{
									NewStrID = NewStrID.Replace("[#Comm_Combat]", "<span class=\"commentOppose\" id=\"oppose" + commentid + "\" onClick=\"operateComment('oppose'," + commentid + "," + dp.DataReader["againstnum"].ToString() + ")\">反对[<span class=\"opposeCount\">" + dp.DataReader["againstnum"].ToString() + "</span>次]</span>");
								}

								if (!string.IsNullOrEmpty(NewStrID))
								{
									sb.Append(NewStrID);
								}


								//判断是横排竖排
								if (YX_TempletLayout == "1")
								{
									// In horizontal layout "1", the table row is closed and
									// reopened after every CrossRank comments. With CrossRank 3,
									// "</tr><tr>" follows rows 3 and 6, so the template is
									// expected to sit inside a table row.
									if (k % CrossRank == 0)
									{
										sb.Append("</tr><tr>");
									}
								}
							}
							//判断是否隐藏分页
							if (YX_WhetherPagination == "0")
							{
								//不隐藏，输出分页
								sb.Append(dp.ReceptionToolBar);
							}
							// The rendered rows replace the template. The paging toolbar is added
							// before this only when WhetherPagination is exactly "0".
							pblhtm = sb.ToString();
						}
						else
						{
						  // A null reader replaces the template with a fixed not-found message.
						  pblhtm="未找到点评信息";
						}
					}
			          break;
			}
			// For the form option this is the template with its fields filled in. For the list
			// option it is the rendered rows or the not-found text.
			return pblhtm;
		}

	}
}
