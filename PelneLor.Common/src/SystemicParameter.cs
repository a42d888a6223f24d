/*
 * Keeps site-wide settings in public static fields, filled by SystemicParameters from four stored
 * procedures and one skin query. The static constructor runs it once on first use, and any later
 * call reloads every field in place. A field keeps its previous value only when its procedure
 * returns no rows. When a row exists, absent or null columns become empty strings or 0, overriding
 * the initializer defaults.
 */
using System;
using System.Data;
using System.Web;
using PelneLor.DBUtility;

namespace PelneLor.Common
{
    /// <summary>
    /// 系统参数：由 SystemicParameters() 从网站配置（PelneLor_WebsitePz）、会员注册配置（PelneLor_CustomerPz）、
    /// 邮件设置（PelneLor_MailEstablish）、商品参数配置（PelneLor_WebsiteInfo）和当前皮肤（YX_Skin）读入
    /// </summary>
    public class SystemicParameter
    {
        #region 参数

        /// <summary>网站虚拟目录（以“/”结尾）</summary>
        public static string DummyList = "/";
        /// <summary>当前皮肤目录（网站根目录下 Skins/ 中选中的 YX_Skin 目录），如 Skins/Skins1</summary>
        public static string WhetherfilePath = string.Empty;
        /// <summary>网站地址</summary>
        public static string WebUrl = string.Empty;
        /// <summary>网站 Logo 地址</summary>
        public static string LogoionURL = string.Empty;
        /// <summary>网站模式：1 为动态地址</summary>
        public static string SiteModel = "1";
        /// <summary>是否关闭网站：1 关闭</summary>
        public static int WhetherCloseSite = 0;
        /// <summary>关闭网站说明</summary>
        public static string CloseSiteBewrite = string.Empty;
        /// <summary>是否关闭论坛：0 开放，1 关闭</summary>
        public static int WhetherCloseBSS = 0;
        /// <summary>是否开启商铺：1 开启</summary>
        public static int WhetherShope = 0;
        /// <summary>是否开启分站：1 开启</summary>
        public static int WhetherSites = 0;
        /// <summary>登录是否需要验证码：“1” 需要</summary>
        public static string LoginWhertherValidate = "0";
        /// <summary>是否开启注册：“1” 开启</summary>
        public static string WhetherRegin = "1";
        /// <summary>注册是否邮件认证：1 认证</summary>
        public static int WhetherEmailVa = 0;
        /// <summary>禁止注册的用户名（以“|”分隔）</summary>
        public static string CP_Jzzc = string.Empty;
        /// <summary>认证邮件内容</summary>
        public static string sys_emailbody = string.Empty;
        /// <summary>发件邮箱</summary>
        public static string sys_emailName = string.Empty;
        /// <summary>发件邮箱密码</summary>
        public static string sys_emailPwd = string.Empty;
        /// <summary>SMTP 服务器</summary>
        public static string sys_emailSmptServer = string.Empty;
        /// <summary>SMTP 端口</summary>
        public static string sys_emailSmptPort = string.Empty;
        /// <summary>订单付款方式：1 只用银行帐户</summary>
        public static int GeldMode = 0;
        /// <summary>是否自动生成缩略图：“1” 是</summary>
        public static string WherSmallImges = "0";
        /// <summary>是否允许购买商品：0 不允许</summary>
        public static int WhetherAllowBuyPro = 1;

        #endregion

        /// <summary>
        /// 站点启动后第一次用到时读入：getOrders（GeldMode）和 requestLogo（LoginWhertherValidate）不先调用 SystemicParameters() 就读参数
        /// </summary>
        static SystemicParameter()
        {
            // An exception here, such as an unreachable database, surfaces as a
            // TypeInitializationException. The type then stays unusable for the rest of the
            // AppDomain.
            SystemicParameters();
        }

        /// <summary>
        /// 从数据库读入系统参数
        /// </summary>
        public static SystemicParameter SystemicParameters()
        {
            // Outside an ASP.NET host the virtual path is null and "/" is used; "/shop" becomes
            // "/shop/".
            string virtualPath = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            DummyList = virtualPath.EndsWith("/") ? virtualPath : virtualPath + "/";

            DataRow row = FirstRow("PelneLor_WebsitePz_GetList");
            if (row != null)
            {
                WebUrl = Text(row, "SiteHttp");
                LogoionURL = Text(row, "WP_Logdz");
                // A null WP_Ms turns SiteModel from its default "1" into an empty string.
                SiteModel = Text(row, "WP_Ms");
                WhetherCloseSite = Number(row, "WP_Gb");
                CloseSiteBewrite = Text(row, "WP_Gbms");
                WhetherCloseBSS = Number(row, "WP_Gblt");
                WhetherShope = Number(row, "WhetherShop");
                WhetherSites = Number(row, "WhetherSites");
                // This is kept as text, and per its doc the string "1" means a captcha is
                // required.
                LoginWhertherValidate = Text(row, "WP_LoginMode");
            }
            row = FirstRow("PelneLor_CustomerPz_GetList");
            if (row != null)
            {
                WhetherRegin = Text(row, "CP_Kqzc");
                WhetherEmailVa = Number(row, "CP_Yjyz");
                CP_Jzzc = Text(row, "CP_Jzzc");
                sys_emailbody = Text(row, "CP_Fsyzyjlr");
            }
            row = FirstRow("PelneLor_MailEstablish_GetList");
            if (row != null)
            {
                sys_emailSmptServer = Text(row, "Ms_ServerSmtp");
                sys_emailSmptPort = Text(row, "Ms_Port");
                sys_emailName = Text(row, "Ms_Email");
                sys_emailPwd = Text(row, "Ms_Pwd");
            }
            row = FirstRow("PelneLor_WebsiteInfo_GetList");
            if (row != null)
            {
                GeldMode = Number(row, "WI_GeldMode");
                WherSmallImges = Text(row, "WI_Yst");
                // A missing, null or non-numeric WI_Gm yields 0, which by the field's doc
                // disallows buying.
                WhetherAllowBuyPro = Number(row, "WI_Gm");
            }
            // Returns the first flagged row's directory; if several rows are flagged, the database
            // decides which comes first.
            object skin = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                "select YX_Template_Dir from YX_Skin where YX_Template_SelectedFlag=1");
            // No selected skin leaves the path empty rather than "Skins/"; a directory "Skins1"
            // gives "Skins/Skins1".
            WhetherfilePath = skin == null || skin is DBNull ? string.Empty : "Skins/" + skin.ToString();
            // The instance has no instance members; callers read the static fields.
            return new SystemicParameter();
        }

        private static DataRow FirstRow(string procedure)
        {
            DataTable dt = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, procedure).Tables[0];
            // Only the first row is used. An empty result returns null, so the caller skips that
            // block and keeps the earlier values.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        private static string Text(DataRow row, string column)
        {
            // The column check lets a procedure omit columns, and both an absent column and DBNull
            // give "".
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? row[column].ToString() : string.Empty;
        }

        private static int Number(DataRow row, string column)
        {
            int value;
            // Empty or non-numeric text gives 0, and "1" gives 1.
            return int.TryParse(Text(row, column), out value) ? value : 0;
        }
    }
}
