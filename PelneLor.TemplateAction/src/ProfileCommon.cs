using System;
using System.Security.Principal;
using System.Web;
using System.Web.Profile;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web
{
    /// <summary>
    /// 当前访客的个人配置：购物车和收藏夹保存在 ASP.NET Profile（属性 ShoppingCart、WishList）中；
    /// 已登录的会员（Session["MemberName"]）用会员自己的 Profile（登录前作为访客放入的商品转入其中），访客用匿名标识的 Profile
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
                if (member != null)
                {
                    // what the visitor put in before signing in (submitOrder sends a visitor to sign in first when
                    // 允许购买商品 is 否) goes into the member's own, and leaves the visitor's; at the member's price
                    // (Cart.Add(id) prices a product for the signed-in member), not at the visitor's
                    ProfileBase visitor = ProfileBase.Create(context.Request.AnonymousID, false);
                    Cart before = visitor[name] as Cart;
                    if (before != null && before.Count > 0)
                    {
                        foreach (CartItemInfo item in before.CartItems)
                        {
                            Cart priced = new Cart();
                            priced.Add(item.ProductId.ToString());
                            foreach (CartItemInfo memberItem in priced.CartItems)
                            {
                                memberItem.Quantity = item.Quantity;
                                cart.Add(memberItem);
                            }
                        }
                        visitor[name] = new Cart();
                        visitor.Save();
                        context.Profile.Save();
                    }
                }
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
