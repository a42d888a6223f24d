using System;
using System.Security.Principal;
using System.Web;
using PelneLor.BLL;

namespace PelneLor.Web
{
    /// <summary>
    /// 当前访客的个人配置：购物车和收藏夹保存在 ASP.NET Profile（属性 ShoppingCart、WishList）中；
    /// 已登录的会员（Session["MemberName"]）用会员自己的 Profile，访客用匿名标识的 Profile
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
                // HttpContext.Profile is made, on first use, for the signed-in user, else for the anonymous id
                object member = context.Session == null ? null : context.Session["MemberName"];
                if (member != null)
                {
                    context.User = new GenericPrincipal(new GenericIdentity(member.ToString()), new string[0]);
                }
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
