/*
 * Builds text fragments for storefront templates: a comma list of a category ID and all of its
 * descendant IDs, a SQL condition that limits a column to the current sub-site's path, and a
 * template string with its bracketed placeholders turned into Chinese or English labels. The three
 * static methods share no fields and can be called in any order. CodStr reads categories through
 * the BLL layer twice, first by ID and then by parent path. ProvinceStr combines the path from a
 * new Substation with the WhetherSites flag that SystemicParameter loads. AngloChinese picks the
 * language once from the CEswitch cookie, then runs a fixed sequence of string replacements over
 * the text.
 */
using System;
using System.Collections.Generic;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using System.Web;
namespace PelneLor.TemplateAction
{
    /// <summary>
    ///  模板公共参数类
    /// </summary>
    public class PelneLor_Common
    {

        #region 用于特定分类调用的表达式

        /// <summary>
        /// 用于特定分类调用的表达式
        /// </summary>
        public static string CodStr(string CID)
        {
            // The requested ID stays first in the list, even when it matches no category.
            string WhereStr = CID;
            // One BLL instance serves both queries below: GetId for the category itself and
            // GetList for its descendants.
            PelneLor.BLL.Pro_Categories bll = new PelneLor.BLL.Pro_Categories();
            // parentStr first carries the raw ID for the lookup, then is overwritten with the path
            // prefix that all descendants share.
            string parentStr = CID;
            // The category with this ID is looked up first. Convert.ToInt32 throws on a
            // non-numeric or overflowing ID and returns 0 for null. If no category is found, only
            // the input ID is returned.
            List<PelneLor.Model.Pro_Categories> model = bll.GetId(Convert.ToInt32(parentStr));
            // An unknown ID skips this whole block. When rows are found, only the first row from
            // GetId is used, and any further rows are ignored.
            if (model.Count > 0)
            {
                // The descendant prefix is this category's own parent path with its ID appended.
                // For example, parent path "0,1" and ID 5 give "0,1,5", so every descendant's path
                // starts with "0,1,5".
                parentStr = model[0].ProC_ParentPath + "," + model[0].ProC_ID.ToString();
                // The prefix is quoted and doubled quotes escape it, because it is embedded
                // directly into a SQL LIKE filter. The trailing % matches every depth of
                // subcategory, not just direct children.
                model = bll.GetList("(ProC_ParentPath = '" + parentStr.Replace("'", "''") + "' or ProC_ParentPath like '" + parentStr.Replace("'", "''") + ",%')");
                // The requested category is not matched again here, because its own parent path is
                // one segment shorter than parentStr. So its ID appears once, at the start of the
                // list.
                foreach (PelneLor.Model.Pro_Categories s in model)
                {
                    // The result is a comma list starting with the requested ID. For example, "5"
                    // with children 8 and 9 gives "5,8,9", ready for an IN (...) clause.
                    WhereStr += "," + s.ProC_ID;
                }
            }
            // IDs are appended in the order GetList returns them, with no sorting or
            // de-duplication. With no descendants the result is the input string unchanged, for
            // example "5".
            return WhereStr;
        }
        #endregion

        #region 用于站点调用

        /// <summary>
        /// 用于站点调用
        /// </summary>
        public static string ProvinceStr(string field)
        {
            // A new Substation is created on each call. Its ParentPath is read once and used both
            // for the sub-site test and for the condition text.
            string ParentPath = new Substation().ParentPath;//获得子站点

            // Empty is the result in every case that does not reach one of the two assignments
            // below.
            string strWhere = String.Empty;
            // The system parameters are loaded before WhetherSites is read, so the flag reflects
            // the current settings.
            SystemicParameter.SystemicParameters();
            // The filter applies only when sub-sites are enabled (1) and the visitor is not on the
            // "0," root path. Otherwise all sites are shown.
            if (SystemicParameter.WhetherSites == 1 && ParentPath != "0,")//开启站点
            {
                // When ParentPath is null, the empty condition is returned, so callers must treat
                // an empty string as "no restriction".
                if (ParentPath != null)
                {
                    // The main site matches its path exactly, so its rows do not also pick up
                    // every sub-site beneath "0,1".
                    if (ParentPath == "0,1")//主站
                    {
                        // field is inserted as given, without quoting, so callers pass a column
                        // name. Only the path value is quote-escaped. For example, field "Path" on
                        // the main site gives Path= '0,1'.
                        strWhere = field + "= '" + ParentPath.Replace("'", "''") + "'";
                    }
                    else//非主站
                    {
                        // A non-main site matches by prefix, which includes rows belonging to any
                        // deeper sub-site under it.
                        strWhere = field + " like '" + ParentPath.Replace("'", "''") + "%'";
                    }
                }
            }
            // For example, with sub-sites enabled and ParentPath "0,1,3", the result is Path like
            // '0,1,3%'. With sub-sites disabled it is the empty string.
            return strWhere;
        }
        #endregion

        #region 用于中文与英文互换
        /// <summary>
        /// 用于中文与英文互换
        /// </summary>
        public static string AngloChinese(string _source)
        {
            // True selects the Chinese label for every placeholder below, false selects the
            // English one.
            bool bools = false;
            // The cookie value is URL-decoded before each comparison. The comparison is exact and
            // case-sensitive, so a value such as "english" selects Chinese.
            string CE = Cookies.getCookie("CEswitch", "Value");
            // Chinese labels are used only when the decoded cookie is present and is something
            // other than "English". A missing or empty cookie falls through to English, so English
            // is the default for new visitors.
            if (HttpUtility.UrlDecode(CE) != "English" && HttpUtility.UrlDecode(CE) != string.Empty)
            {
                // The flag is fixed for the whole call, so every replacement below uses the same
                // language.
                bools = true;
            }
            // Each placeholder is replaced in order, and the first line for a tag decides its
            // text. After that, a later line for the same tag (for example the second "[$安全交易$]"
            // or "[$购物车$]") finds nothing left to replace. To change a label, edit its first
            // occurrence.
            _source = _source.Replace("[$首    页$]", bools ? "首    页" : "Home");
            // String.Replace is ordinal and replaces every occurrence of a tag at once, so a tag
            // used many times in one template needs only one line. No replacement text contains
            // "[$", so a label inserted by an earlier line is never matched by a later one.
            _source = _source.Replace("[$定单号$]", bools ? "定单号" : "Order No");
            _source = _source.Replace("[$查询$]", bools ? "查询" : "Search");
            _source = _source.Replace("[$商品列表$]", bools ? "商品列表" : "Inventory");
            _source = _source.Replace("[$特价商品$]", bools ? "特价商品" : "Specials");
            _source = _source.Replace("[$团购商品$]", bools ? "团购商品" : "Buy");
            _source = _source.Replace("[$品牌专卖$]", bools ? "品牌专卖" : "Brand");
            _source = _source.Replace("[$品牌专区$]", bools ? "品牌专区" : "Brand Area");
            _source = _source.Replace("[$商品搜索$]", bools ? "商品搜索" : "Merchandise search");
            _source = _source.Replace("[$高级搜索$]", bools ? "高级搜索" : "Advanced Search");
            // The Chinese label is longer than the tag name. What a tag is called and what it
            // prints can differ, so read the replacement, not the tag, to know the output.
            _source = _source.Replace("[$诚信支付$]", bools ? "诚信交易 安全支付" : "Transaction integrity, security, paymenth");
            _source = _source.Replace("[$热门搜索$]", bools ? "热门搜索" : "Top Search");
            _source = _source.Replace("[$商品分类$]", bools ? "商品分类" : "Categories");
            _source = _source.Replace("[$最新公告$]", bools ? "最新公告" : "The latest bulletiny");
            _source = _source.Replace("[$定单查询$]", bools ? "定单查询" : "Order Inquiry");
            _source = _source.Replace("[$传真$]", bools ? "传真" : "Fax");
            _source = _source.Replace("[$热门排行榜$]", bools ? "热门排行榜" : "Top Ranking");
            _source = _source.Replace("[$网站调查$]", bools ? "网站调查" : "Site investigation");
            _source = _source.Replace("[$更多$]", bools ? "更多" : "More");
            _source = _source.Replace("[$最新评论$]", bools ? "最新评论" : "Latest Comments");
            _source = _source.Replace("[$查看更多$]", bools ? "查看更多" : "More");
            _source = _source.Replace("[$友情连接$]", bools ? "友情连接" : "Friendship Connection");
            _source = _source.Replace("[$设为首页$]", bools ? "设为首页" : "Set as Homepage");
            _source = _source.Replace("[$加入收藏$]", bools ? "加入收藏" : "Bookmark");
            // "[$首页$]" is a separate tag from "[$首    页$]" above, which has inner spaces. Both
            // must stay, because templates may use either spelling.
            _source = _source.Replace("[$首页$]", bools ? "首页" : "Home");
            _source = _source.Replace("[$我的帐户$]", bools ? "我的帐户" : "My Account");
            _source = _source.Replace("[$点卡$]", bools ? "点卡" : "Card");
            // The English label ends with a space, and that space is copied into the page.
            _source = _source.Replace("[$拍卖$]", bools ? "拍卖" : "Auction ");
            _source = _source.Replace("[$点评空间$]", bools ? "点评空间" : "Commentary");
            _source = _source.Replace("[$购物资讯$]", bools ? "购物资讯" : "Information");
            _source = _source.Replace("[$论坛$]", bools ? "论坛" : "BBS");
            _source = _source.Replace("[$商铺$]", bools ? "商铺" : "Shop");
            // Here too the English label keeps a trailing space in the output.
            _source = _source.Replace("[$登陆$]", bools ? "登陆" : "Landing ");
            _source = _source.Replace("[$免费注册$]", bools ? "免费注册" : "Register");
            _source = _source.Replace("[$购物车$]", bools ? "购物车" : "Shopping Cart");
            _source = _source.Replace("[$留言$]", bools ? "留言" : "Guest Book");
            _source = _source.Replace("[$缺货登记$]", bools ? "缺货登记" : "shortage of goods");
            _source = _source.Replace("[$帮助$]", bools ? "帮助" : "Help");
            _source = _source.Replace("[$关于我们$]", bools ? "关于我们" : "About us");
            _source = _source.Replace("[$常见问题$]", bools ? "常见问题" : "FAQ");
            _source = _source.Replace("[$您好$]", bools ? "您好" : "Hello");
            _source = _source.Replace("[$欢迎您回来$]", bools ? "欢迎您回来" : "Welcome back");
            _source = _source.Replace("[$退出管理$]", bools ? "退出管理" : "Exit management");
            _source = _source.Replace("[$安全交易$]", bools ? "安全交易" : "Safe Trading");
            _source = _source.Replace("[$购买流程$]", bools ? "购买流程" : "Purchase flow");
            _source = _source.Replace("[$安全交易$]", bools ? "安全交易" : "Secure Transaction");
            _source = _source.Replace("[$关于我们$]", bools ? "关于我们" : "About us");
            _source = _source.Replace("[$如何付款$]", bools ? "如何付款" : "Pay");
            _source = _source.Replace("[$配送方式$]", bools ? "配送方式" : "Distribution");
            _source = _source.Replace("[$诚聘英才$]", bools ? "诚聘英才" : "Careers");
            _source = _source.Replace("[$联系我们$]", bools ? "联系我们" : "Contact Us");
            _source = _source.Replace("[$服务条款$]", bools ? "服务条款" : "Services");
            _source = _source.Replace("[$投诉反馈$]", bools ? "投诉反馈" : "Complaints");
            _source = _source.Replace("[$送货范围$]", bools ? "送货范围" : "Delivery");
            _source = _source.Replace("[$诚信支付$]", bools ? "诚信交易 安全支付" : "Transaction integrity, security, payment");
            _source = _source.Replace("[$当前位置$]", bools ? "当前位置" : "Current Location");
            _source = _source.Replace("{$您好，欢迎光临！开始购物之旅。$]", bools ? "您好，欢迎光临！开始购物之旅。" : "Hello, Welcome! Started shopping trip?");
            _source = _source.Replace("[$销售排行榜$]", bools ? "销售排行榜" : "Sales charts");
            _source = _source.Replace("[$推荐品牌$]", bools ? "推荐品牌" : "Sales charts");
            _source = _source.Replace("[$品牌列表$]", bools ? "品牌列表" : "Brand List");
            _source = _source.Replace("[$最新产品评论$]", bools ? "最新产品评论" : "Latest Product Reviews");
            _source = _source.Replace("[$排序方式$]", bools ? "排序方式" : "Sort by");
            _source = _source.Replace("[$按价格$]", bools ? "按价格" : "by Price");
            _source = _source.Replace("[$按上架时间$]", bools ? "按上架时间" : "by shelf time");
            _source = _source.Replace("[$全部显示$]", bools ? "全部显示" : "Show All");
            _source = _source.Replace("[$显示方式$]", bools ? "显示方式" : "Display");
            _source = _source.Replace("[$图文版$]", bools ? "图文版" : "Graphic Version");
            _source = _source.Replace("[$图片版$]", bools ? "图片版" : "Image Version");
            _source = _source.Replace("[$同级分类$]", bools ? "同级分类" : "The same classification");
            _source = _source.Replace("[$送货方式管理$]", bools ? "送货方式管理" : "Image Version");
            _source = _source.Replace("[$购买$]", bools ? "购买" : "Purchase");
            _source = _source.Replace("[$收藏$]", bools ? "收藏" : "collection");
            _source = _source.Replace("[$比较$]", bools ? "比较" : "comparison");
            _source = _source.Replace("[$商城售价$]", bools ? "商城售价" : "Price");
            _source = _source.Replace("[$商品图片$]", bools ? "商品图片" : "Merchandise pictures");
            _source = _source.Replace("[$商品名称$]", bools ? "商品名称" : "trade names");
            _source = _source.Replace("[$商品简介$]", bools ? "商品简介" : "product profiles");
            _source = _source.Replace("[$商品价格$]", bools ? "商品价格" : "commodity prices");
            _source = _source.Replace("[$上一页$]", bools ? "上一页" : "Previous");
            _source = _source.Replace("[$下一页$]", bools ? "下一页" : "Next");
            // In Chinese mode the label begins with a space, so the page shows a gap before the
            // text.
            _source = _source.Replace("[$跳至$]", bools ? " 跳至" : "Goto page");
            // The closing "$]" is part of each tag, so "[$共有$]" does not match inside the longer
            // "[$共有记录$]", which has its own line.
            _source = _source.Replace("[$共有$]", bools ? "共有" : "Total");
            // "[$页$]" is a short tag. Because it is a whole bracketed token, it does not collide
            // with longer tags such as "[$上一页$]", which are replaced on their own lines.
            _source = _source.Replace("[$页$]", bools ? "页" : "Page");
            _source = _source.Replace("[$商城价$]", bools ? "商城价" : "Prices");
            _source = _source.Replace("[$市场售价$]", bools ? "市场售价" : "Market Price");
            _source = _source.Replace("[$为您节省$]", bools ? "为您节省" : "You save");
            _source = _source.Replace("[$销售累计$]", bools ? "销售累计" : "Cumulative sales");
            _source = _source.Replace("[$每购买一件赠送$]", bools ? "每购买一件赠送" : "Buy a gift for each of");
            _source = _source.Replace("[$选择分类$]", bools ? "选择分类" : "Choose Category");
            _source = _source.Replace("[$件$]", bools ? "件" : "Pieces");
            _source = _source.Replace("[$个积分$]", bools ? "个积分" : "points");
            _source = _source.Replace("[$商品品牌$]", bools ? "商品品牌" : "Brand");
            _source = _source.Replace("[$商品编号$]", bools ? "商品编号" : "Product Number");
            _source = _source.Replace("[$点击查看大图$]", bools ? "点击查看大图" : "Please  chick here, View larger map");
            _source = _source.Replace("[$详细参数$]", bools ? "详细参数" : "Parameters");
            _source = _source.Replace("[$商品评论$]", bools ? "商品评论" : "Comments");
            _source = _source.Replace("[$相关文章$]", bools ? "相关文章" : "Articles");
            _source = _source.Replace("[$相关商品$]", bools ? "相关商品" : "Related merchandise");
            _source = _source.Replace("[$分$]", bools ? "分" : "tenth");
            _source = _source.Replace("[$点$]", bools ? "点" : "point");
            _source = _source.Replace("[$商品信息$]", bools ? "商品信息" : "Information");
            _source = _source.Replace("[$商铺搜索$]", bools ? "商铺搜索" : "Shop search");
            _source = _source.Replace("[$商铺类型$]", bools ? "商铺类型" : "Shop Type");
            _source = _source.Replace("[$名称$]", bools ? "名称" : "Name");
            _source = _source.Replace("[$店主$]", bools ? "店主" : "Owner");
            _source = _source.Replace("[$地区$]", bools ? "地区" : "Address");
            _source = _source.Replace("[$按人气$]", bools ? "按人气" : "By Popularity");
            _source = _source.Replace("[$按创建时间$]", bools ? "按创建时间" : "By creating time");
            _source = _source.Replace("[$客户留言$]", bools ? "客户留言" : "Client Guest Book");
            _source = _source.Replace("[$我要留言$]", bools ? "我要留言" : "I would like to Guest Book");
            // Long sentence tags like this must match the template character for character,
            // including the full-width colon, comma and full stop. Any difference leaves the
            // placeholder in the output.
            _source = _source.Replace("[$亲爱的客户：谢谢你的留言，我们将仔细阅读并予以回复。$]", bools ? "亲爱的客户：谢谢你的留言，我们将仔细阅读并予以回复。" : "Dear Customer: Thank you for your guestbook, we will be carefully read and reply");
            _source = _source.Replace("[$主题$]", bools ? "主题" : "Subject");
            _source = _source.Replace("[$留言类别$]", bools ? "留言类别" : "Type");
            _source = _source.Replace("[$内容$]", bools ? "内容" : "Content");
            _source = _source.Replace("[$留言$]", bools ? "留言" : "Leave word");
            _source = _source.Replace("[$姓名$]", bools ? "姓名" : "Name");
            _source = _source.Replace("[$联系电话$]", bools ? "联系电话" : "Tel");
            // Both languages keep the name QQ. The English label only drops the leading contact
            // word.
            _source = _source.Replace("[$联系QQ$]", bools ? "联系QQ" : "QQ");
            _source = _source.Replace("[$联系MSN$]", bools ? "联系MSN" : "MSN");
            _source = _source.Replace("[$留言主题$]", bools ? "留言主题" : "Subject");
            _source = _source.Replace("[$留言内容$]", bools ? "留言内容" : "Content");
            _source = _source.Replace("[$提交留言$]", bools ? "提交留言" : "Submit");
            _source = _source.Replace("[$重新填写$]", bools ? "重新填写" : "Reset");
            _source = _source.Replace("[$第一次购物流程$]", bools ? "第一次购物流程" : "First to flow");
            _source = _source.Replace("[$浏览网站$]", bools ? "浏览网站" : "Web browser");
            _source = _source.Replace("[$选购商品$]", bools ? "选购商品" : "Purchase");
            _source = _source.Replace("[$继续购物$]", bools ? "继续购物" : "Continue");
            _source = _source.Replace("[$收银台$]", bools ? "收银台" : "Checkout");
            _source = _source.Replace("[$确定付款方式$]", bools ? "确定付款方式" : "Determine the mode of payment");
            _source = _source.Replace("[$确定送货方式$]", bools ? "确定送货方式" : "Determine the shipping method");
            _source = _source.Replace("[$您好，感谢您多我们的支持！$]", bools ? "您好，感谢您多我们的支持！" : "Hello, Thank you for your support of many U.S.!");
            // The tag includes full-width quotation marks and commas, all of which must appear
            // exactly so in the template. In English mode the backslash-escaped quotes become
            // literal double quotes in the label.
            _source = _source.Replace("[$请填写您的缺货信息，同一分类下的多个商品请用“，”隔开，请不要重复选择同一商品分类，带“*”为必填项。$]", bools ? "请填写您的缺货信息，同一分类下的多个商品请用“，”隔开，请不要重复选择同一商品分类，带“*”为必填项。" : "Please fill out your information, the same classification of merchandise under the multiple use, \"\" separated, please do not repeat the same choice of merchandise categories, with \"*\" are required.");
            _source = _source.Replace("[$商品分类$]", bools ? "商品分类" : "Categories");
            _source = _source.Replace("[$商品名称$]", bools ? "商品名称" : "Name");
            _source = _source.Replace("[$您的姓名$]", bools ? "您的姓名" : "Your Name");
            _source = _source.Replace("[$移动电话$]", bools ? "移动电话" : "Mobile");
            // The Chinese label starts with a space that the tag name lacks, so the output carries
            // that space.
            _source = _source.Replace("[$固定电话$]", bools ? " 固定电话" : "Tel");
            _source = _source.Replace("[$您的QQ$]", bools ? "您的QQ" : "QQ");
            _source = _source.Replace("[$电子邮箱$]", bools ? "电子邮箱" : "E-Mail");
            _source = _source.Replace("[$您的备注信息$]", bools ? "您的备注信息" : "Notes");
            _source = _source.Replace("[$您的MSN$]", bools ? "您的MSN" : "MSN");
            _source = _source.Replace("[$购物车$]", bools ? "购物车" : "Shopping Car");
            _source = _source.Replace("[$物品图片$]", bools ? "物品图片" : "Item picture");
            _source = _source.Replace("[$物品名称$]", bools ? "物品名称" : "Item name");
            _source = _source.Replace("[$市场价$]", bools ? "市场价" : "Market price");
            _source = _source.Replace("[$商品积分$]", bools ? "商品积分" : "Merchandise points");
            _source = _source.Replace("[$所需积分$]", bools ? "所需积分" : "Points required");
            _source = _source.Replace("[$数量$]", bools ? "数量" : "Quantity");
            // The parentheses in this tag are full-width, so a template written with ASCII
            // parentheses will not match.
            _source = _source.Replace("[$小计（元）$]", bools ? "小计（元）" : "Subtotal (Yuan)");
            _source = _source.Replace("[$购物车信息$]", bools ? "购物车信息" : "Cart information");
            _source = _source.Replace("[$会员名$]", bools ? "会员名" : "Member Name");
            // The gap inside this tag is the full-width space U+3000, not an ASCII space. A
            // template typed with a normal space will not match.
            _source = _source.Replace("[$密\u3000码$]", bools ? "密\u3000码" : "Pass word");
            _source = _source.Replace("[$验证码$]", bools ? "验证码" : "Verification Code");
            _source = _source.Replace("[$忘记了密码$]", bools ? "忘记了密码" : "Forgot your password");
            _source = _source.Replace("[$免费注册$]", bools ? "免费注册" : "Register");
            _source = _source.Replace("[$会员注册$]", bools ? "会员注册" : "Registration");
            _source = _source.Replace("[$设置密码$]", bools ? "设置密码" : "Password");
            _source = _source.Replace("[$用户名$]", bools ? "用户名" : "User Name");
            _source = _source.Replace("[$密码保护问题$]", bools ? "密码保护问题" : "Password-protected problem");
            _source = _source.Replace("[$再次输入密码$]", bools ? "再次输入密码" : "Re-enter password");
            _source = _source.Replace("[$您的答案$]", bools ? "您的答案" : "answer");
            _source = _source.Replace("[$电子邮箱$]", bools ? "电子邮箱" : "E_Mail");
            _source = _source.Replace("[$我已阅读并同意$]", bools ? "我已阅读并同意" : "I have read and agree to");
            // The Chinese replacement uses ASCII quotes while the tag uses full-width quotes. The
            // tag must match the template exactly, whatever the output looks like.
            _source = _source.Replace("[$4-20位字符，可由中英文、数字及“_”、“-”组成$]", bools ? "4-20位字符，可由中英文、数字及'_'、'-'组成" : "4-20 characters, may be in English, the number and composition of '_','-'");
            // Unlike the previous tag, here the Chinese output keeps the same full-width quotes as
            // the tag itself.
            _source = _source.Replace("[$4-16位字符，可由英文、数字及“_”、“-”组成$]", bools ? "4-16位字符，可由英文、数字及“_”、“-”组成" : "4-16 characters, may be in English, the number and composition of '_','-'");
            _source = _source.Replace("[$6-30位字符，可由中英文组成$]", bools ? "6-30位字符，可由中英文组成" : "6-30 characters, may be composed of Chinese and English");
            _source = _source.Replace("[$商城服务条款$]", bools ? "商城服务条款" : "Services");
            // The space inside the tag is part of it, so this tag and one written without the
            // space are different placeholders.
            _source = _source.Replace("[$注 册$]", bools ? "注 册" : "Register");
            _source = _source.Replace("[$交易管理$]", bools ? "交易管理" : "Transaction Management");
            _source = _source.Replace("[$我的购物车$]", bools ? "我的购物车" : "Shopping Cart");
            _source = _source.Replace("[$订单中心$]", bools ? "订单中心" : "Order Center");
            _source = _source.Replace("[$交易明细$]", bools ? "交易明细" : "the transaction details");
            _source = _source.Replace("[$我的拍卖$]", bools ? "我的拍卖" : "my auction");
            _source = _source.Replace("[$我的团购$]", bools ? "我的团购" : "My buy");
            _source = _source.Replace("[$帐户管理$]", bools ? "帐户管理" : "Account Management");
            _source = _source.Replace("[$帐户信息$]", bools ? "帐户信息" : "Account information");
            _source = _source.Replace("[$会员积分$]", bools ? "会员积分" : "Member Points");
            _source = _source.Replace("[$收货地址管理$]", bools ? "收货地址管理" : "Receiving Address Management");
            _source = _source.Replace("[$充值卡充值$]", bools ? "充值卡充值" : "Voucher Recharge");
            _source = _source.Replace("[$暂存架$]", bools ? "暂存架" : "Temporary frame");
            _source = _source.Replace("[$收藏夹$]", bools ? "收藏夹" : "Favorite");
            _source = _source.Replace("[$点评圈子$]", bools ? "点评圈子" : "Comments circle");
            _source = _source.Replace("[$我的点评$]", bools ? "我的点评" : "My Comments");
            _source = _source.Replace("[$我的标签$]", bools ? "我的标签" : "My tags");
            _source = _source.Replace("[$我的圈子$]", bools ? "我的圈子" : "Circle");
            _source = _source.Replace("[$成员管理$]", bools ? "成员管理" : "A member of the management");
            _source = _source.Replace("[$贴子管理$]", bools ? "贴子管理" : "Management posts");
            _source = _source.Replace("[$好友管理$]", bools ? "好友管理" : "Friends Management");
            _source = _source.Replace("[$添加好友$]", bools ? "添加好友" : "Add a friend");
            _source = _source.Replace("[$创建新组$]", bools ? "创建新组" : "Create a new group");
            _source = _source.Replace("[$分级管理$]", bools ? "分级管理" : "Services");
            _source = _source.Replace("[$站内短信$]", bools ? "站内短信" : "Message");
            _source = _source.Replace("[$撰写信息$]", bools ? "撰写信息" : "Written information");
            _source = _source.Replace("[$草稿箱$]", bools ? "草稿箱" : "Drafts");
            _source = _source.Replace("[$收件箱$]", bools ? "收件箱" : "Inbox");
            _source = _source.Replace("[$发件箱$]", bools ? "发件箱" : "Outbox");
            _source = _source.Replace("[$废件箱$]", bools ? "废件箱" : "Waste Outbox");
            _source = _source.Replace("[$个人信息$]", bools ? "个人信息" : "Personal information");
            _source = _source.Replace("[$个人资料$]", bools ? "个人资料" : "Personal Data");
            _source = _source.Replace("[$修改密码$]", bools ? "修改密码" : "Change Password");
            _source = _source.Replace("[$反馈留言$]", bools ? "反馈留言" : "Feedback");
            _source = _source.Replace("[$修改资料$]", bools ? "修改资料" : "Amend the information");
            _source = _source.Replace("[$会员登陆$]", bools ? "会员登陆" : "Member Login");
            _source = _source.Replace("[$电话$]", bools ? "电话" : "Tel");
            _source = _source.Replace("[$切换城市$]", bools ? "切换城市" : "Switch Cities");
            _source = _source.Replace("[$我是买家$]", bools ? "我是买家" : "My buyers");
            _source = _source.Replace("[$我是卖家$]", bools ? "我是卖家" : "My Sell");
            _source = _source.Replace("[$欢迎您$]", bools ? "欢迎您" : "Welcome");
            _source = _source.Replace("[$等级$]", bools ? "等级" : "Level");
            _source = _source.Replace("[$积分$]", bools ? "积分" : "Points");
            _source = _source.Replace("[$进入我的主页$]", bools ? "进入我的主页" : "Access to my home page");
            _source = _source.Replace("[$我的收藏夹$]", bools ? "我的收藏夹" : "Favorite");
            _source = _source.Replace("[$退出$]", bools ? "退出" : "Exit");
            _source = _source.Replace("[$推荐商品$]", bools ? "推荐商品" : "Recommend");
            _source = _source.Replace("[$特价商品$]", bools ? "特价商品" : "Specials");
            _source = _source.Replace("[$最新商品$]", bools ? "最新商品" : "Latest");
            // As with other spaced tags, the inner space must appear in the template for this line
            // to match.
            _source = _source.Replace("[$搜 索$]", bools ? "搜 索" : "Search");
            _source = _source.Replace("[$以下$]", bools ? "以下" : "The following");
            _source = _source.Replace("[$条结果$]", bools ? "条结果" : "results");
            _source = _source.Replace("[$共有记录$]", bools ? "共有记录" : "Totality");
            _source = _source.Replace("[$当前是第$]", bools ? "当前是第" : "Current");
            _source = _source.Replace("[$条$]", bools ? "条" : "Article");
            _source = _source.Replace("[$跳至$]", bools ? "跳至" : "Goto");
            _source = _source.Replace("[$发表评论$]", bools ? "发表评论" : "Comment");
            _source = _source.Replace("[$匿名评论$]", bools ? "匿名评论" : "Anonymous Comments");
            _source = _source.Replace("[$登录并评论$]", bools ? "登录并评论" : "Login and Comments");
            _source = _source.Replace("[$提交评论$]", bools ? "提交评论" : "Submit");
            _source = _source.Replace("[$现在注册$]", bools ? "现在注册" : "Register now");
            // This plain tag is separate from the version with a full-width space handled earlier.
            // Both spellings are replaced, each with its own English text.
            _source = _source.Replace("[$密码$]", bools ? "密码" : "PassWrod");
            _source = _source.Replace("[$评论标题$]", bools ? "评论标题" : "Comment Title");
            _source = _source.Replace("[$评论内容$]", bools ? "评论内容" : "Comments Content");
            _source = _source.Replace("[$商品标签$]", bools ? "商品标签" : "Merchandise tags");
            _source = _source.Replace("[$选择分类$]", bools ? "选择分类" : "Choose Category");
            _source = _source.Replace("[$分类名称$]", bools ? "分类名称" : "Class Name");
            _source = _source.Replace("[$全部$]", bools ? "全部" : "Entirely");
            _source = _source.Replace("[$商品筛选$]", bools ? "商品筛选" : "Filter");
            _source = _source.Replace("[$需要积分$]", bools ? "需要积分" : "Need Integral");
            _source = _source.Replace("[$所需点券$]", bools ? "所需点券" : "Need Ticket");
            _source = _source.Replace("[$商城商铺$]", bools ? "商城商铺" : "Shop");
            // Tags already consumed by an earlier line are no longer in the text, so the English
            // label here does not decide the output for this tag.
            _source = _source.Replace("[$商铺$]", bools ? "商铺" : "Shop");
            _source = _source.Replace("[$商城服务条款$]", bools ? "商城服务条款" : "Services");
            _source = _source.Replace("[$商城服务条款$]", bools ? "商城服务条款" : "Services");
            _source = _source.Replace("[$商城服务条款$]", bools ? "商城服务条款" : "Services");

            // The result still contains any placeholder not listed above, so new template tags
            // need a line here.
            return _source;

        }

        #endregion


    }
}
