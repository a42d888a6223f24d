using System;
using System.Web;
using PelneLor.BLL;

namespace PelneLor.Web
{
    /// <summary>
    /// 当前访客的个人配置：购物车和收藏夹保存在 ASP.NET Profile（属性 ShoppingCart、WishList）中
    /// </summary>
    public class ProfileCommon
    {
        /// <summary>
        /// 购物车
        /// </summary>
        public Cart ShoppingCart
        {
            get { return GetCart("ShoppingCart"); }
        }

        /// <summary>
        /// 收藏夹
        /// </summary>
        public Cart WishList
        {
            get { return GetCart("WishList"); }
        }

        private static Cart GetCart(string name)
        {
            HttpContext context = HttpContext.Current;
            string key = "ProfileCommon." + name;
            Cart cart = context.Items[key] as Cart;
            if (cart == null)
            {
                cart = context.Profile[name] as Cart;
                if (cart == null)
                {
                    cart = new Cart();
                }
                // set back: the cart is changed in place, and Profile.Save() writes only what was set
                context.Profile[name] = cart;
                context.Items[key] = cart;
            }
            return cart;
        }

        /// <summary>
        /// Cookie 读取
        /// </summary>
        public static class Cookies
        {
            public static string getCookie(string cookieName, string key)
            {
                return PelneLor.Cookies.getCookie(cookieName, key);
            }
        }
    }
}
