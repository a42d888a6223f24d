/*
 * Computes a member's price for a product, returned as a string. It starts from the shop price and
 * replaces it with either the product's group-specific figure or the shop price scaled by the
 * group's rank discount.
 */
using System;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据层内部用的公用方法（Item.GetItem的会员价）。
    /// </summary>
    internal class WebPublic
    {
        /// <summary>
        /// 通过用户的ID得到在会员折扣时的价格（与TemplateAction的PelneLor_Product.PelneLor_hyzk同一算法，经本层取数据）
        /// </summary>
        /// <param name="hyid">用户ID</param>
        /// <param name="spid">产品ID</param>
        public static string PelneLor_hyzk(Int32 hyid, Int32 spid)
        {
            List<PelneLor.Model.Product> modelProduct = new Product().GetId(spid);
            double strzongj = 0;
            // With no product the result is "0"; a member whose group is empty or "0" gets the
            // plain shop price.
            if (modelProduct.Count > 0)
            {
                strzongj = Convert.ToDouble(modelProduct[0].Pro_ShopPrice);
                //读产品相关折扣信息
                string uGroup = new MemberInfo().GetId(hyid.ToString()).Rows[0]["uGroupId"].ToString();
                if (!string.IsNullOrEmpty(uGroup) && uGroup != "0")
                {
                    List<PelneLor.Model.MemberRand> rank = new MemberRand().GetId(Convert.ToInt32(uGroup));//会员相关价格
                    // Pro_RatingDiscount holds two comma lists joined by '|': group ids, then one
                    // value per position. For "1,2|-1,88", group 2 gets a price of 88, while group
                    // 1's -1 gives shop price × Rank_Discount / 100, so 100 × 90 / 100 = 90.
                    string[] m = modelProduct[0].Pro_RatingDiscount.Split('|');//折分出来产品的折扣
                    string[] v = m[0].Split(',');
                    string[] t = m[1].Split(',');
                    // A group that is not listed keeps index 0; when a group is listed twice, the
                    // last match wins.
                    int num = 0;
                    for (int i = 0; i < v.Length; i++)
                    {
                        if (uGroup == v[i])
                            num = i;
                    }
                    if (t[num] == "-1")
                    {//不参加产品折扣，按会员本身的折扣
                        strzongj = Convert.ToDouble(modelProduct[0].Pro_ShopPrice) * Convert.ToDouble(rank[0].Rank_Discount) / 100;
                    }
                    else
                    {//按产品的特殊折扣价格
                        strzongj = Convert.ToDouble(t[num]);
                    }
                }
            }
            return strzongj.ToString();
        }
    }
}
