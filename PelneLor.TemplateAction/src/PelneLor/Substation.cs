/*
 * Keeps the visitor's chosen city in two cookies. UpdateCityInfo writes the region path and the
 * city name from the ConversionCity query value, and the ParentPath and CityName getters read them
 * back, decoding each value once more.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor
{
    /// <summary>
    /// 分站（城市切换）：访客选择的城市保存在 Cookie 中，ParentPath 为所选城市的地区路径（如 0,1,5），
    /// 未选择时为 "0,"（不限地区）。Cookies.setCookie 把值编码两次、getCookie 只解码一次，这里再解码一次
    /// </summary>
    public class Substation
    {
        /// <summary>
        /// 当前城市的地区路径
        /// </summary>
        public string ParentPath
        {
            get
            {
                string path = HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_City", "Value"));
                // An absent or empty cookie falls back to "0,", so callers always get a non-empty
                // path.
                return string.IsNullOrEmpty(path) ? "0," : path;
            }
        }

        /// <summary>
        /// 当前城市名称
        /// </summary>
        public string CityName
        {
            get { return HttpUtility.UrlDecode(Cookies.getCookie("PelneLor_CityName", "Value")) ?? string.Empty; }
        }

        /// <summary>
        /// 按请求参数 ConversionCity（地区编号）切换当前城市
        /// </summary>
        public static void UpdateCityInfo()
        {
            string id = HttpContext.Current.Request.QueryString["ConversionCity"];
            // Unless the id passes WebUtility.isNumeric, the method returns and both cookies stay
            // as they were.
            if (!WebUtility.isNumeric(id))
                return;
            List<PelneLor.Model.Provinces> list = new Provinces().GetListByColumn("ID", Convert.ToInt32(id));
            if (list.Count > 0)
            {
                // The stored path is the region's own ParentPath with its ID appended; for
                // example, ParentPath "0,1" and ID 5 give "0,1,5".
                Cookies.updateCookies("PelneLor_City", list[0].ParentPath + "," + list[0].ID);
                Cookies.updateCookies("PelneLor_CityName", list[0].Province_city);
            }
        }
    }
}
