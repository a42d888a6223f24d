/*
 * Stores two ASP.NET profile properties, ShoppingCart and WishList, through one data-access object
 * shared by the whole application. Reads build a Cart for each requested property by loading its
 * stored items, keyed by user name and application name. Writes first find the user's numeric
 * profile id, create a profile when none exists, and then save each Cart's items under that id. A
 * flag tells the data layer whether it is handling the cart or the wish list. Initialize should
 * run before use so that a configured applicationName replaces the default. Every
 * profile-management override throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Web.Profile;
using PelneLor.BLL;
using PelneLor.IProfileDAL;
using PelneLor.Model;

namespace PelneLor.Profile
{
    /// <summary>
    /// 用户配置提供程序：Profile的ShoppingCart（购物车）和WishList（收藏夹）两个属性经用户配置数据层
    /// （ProfileDALFactory按ProfileDAL配置创建）读写；访客以匿名标识为用户名。
    /// </summary>
    public sealed class PelneLorProfileProvider : ProfileProvider
    {
        /// <summary>
        /// Static, so every provider instance and request shares the data-layer object created when
        /// the type is first used.
        /// </summary>
        private static readonly IYXShopProfileProvider dal = PelneLor.ProfileDALFactory.DataAccess.CreatePelneLorProfileProvider();

        private const string ERR_INVALID_PARAMETER = "Invalid Profile parameter:";
        private const string PROFILE_SHOPPINGCART = "ShoppingCart";
        private const string PROFILE_WISHLIST = "WishList";

        /// <summary>
        /// Default name used when the configuration gives none. Every data-layer call is scoped by
        /// this value, so profiles stored under one name are not seen under another.
        /// </summary>
        private string applicationName = "PelneLor";

        #region 初始化
        /// <summary>
        /// 应用程序名（web.config中provider的applicationName）
        /// </summary>
        public override string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // A missing or empty setting keeps the current name, for example the default PelneLor.
            if (string.IsNullOrEmpty(config["applicationName"]) == false)
                applicationName = config["applicationName"];
            // The value has already been copied, so the base initializer receives the rest of the
            // collection without it.
            config.Remove("applicationName");
            base.Initialize(name, config);
        }
        #endregion

        #region 读写购物车和收藏夹
        /// <summary>
        /// 读取用户配置：购物车和收藏夹
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            // Each property in the collection causes its own data-layer query through
            // GetCartItems. Reading both properties therefore makes two queries.
            string username = (string)context["UserName"];
            SettingsPropertyValueCollection svc = new SettingsPropertyValueCollection();
            foreach (SettingsProperty prop in collection)
            {
                SettingsPropertyValue pv = new SettingsPropertyValue(prop);
                switch (pv.Property.Name)
                {
                    case PROFILE_SHOPPINGCART:
                        pv.PropertyValue = GetCartItems(username, true);
                        break;
                    case PROFILE_WISHLIST:
                        pv.PropertyValue = GetCartItems(username, false);
                        break;
                    // Any profile property other than the two named ones makes the whole read
                    // fail. Adding a property to the profile configuration needs a matching case
                    // here and in SetPropertyValues.
                    default:
                        throw new ApplicationException(ERR_INVALID_PARAMETER + " name.");
                }
                svc.Add(pv);
            }
            return svc;
        }

        /// <summary>
        /// 保存用户配置：购物车和收藏夹
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            string username = (string)context["UserName"];
            // A result of 0 means no profile row exists yet. One is created first, so the saved
            // items always have an owner id.
            int uniqueID = dal.GetUniqueID(username, applicationName);
            if (uniqueID == 0)
                uniqueID = dal.CreateProfileForUser(username, applicationName);

            foreach (SettingsPropertyValue pv in collection)
            {
                // Null or non-Cart values are skipped before the name is checked. Such a property
                // saves nothing and never reaches the exception below.
                Cart cart = pv.PropertyValue as Cart;
                if (cart == null)
                    continue;
                switch (pv.Property.Name)
                {
                    case PROFILE_SHOPPINGCART:
                        // true selects the shopping cart and false the wish list. GetCartItems
                        // uses the same flag meaning when reading back.
                        dal.SetCartItems(uniqueID, cart.CartItems, true);
                        break;
                    case PROFILE_WISHLIST:
                        dal.SetCartItems(uniqueID, cart.CartItems, false);
                        break;
                    default:
                        throw new ApplicationException(ERR_INVALID_PARAMETER + " name.");
                }
            }
        }

        /// <summary>
        /// Starts from an empty Cart and adds each stored item in the order returned. A user with
        /// no stored items gets an empty Cart, never null.
        /// </summary>
        private Cart GetCartItems(string username, bool isShoppingCart)
        {
            Cart cart = new Cart();
            foreach (CartItemInfo cartItem in dal.GetCartItems(username, applicationName, isShoppingCart))
            {
                cart.Add(cartItem);
            }
            return cart;
        }
        #endregion

        #region 用户配置管理（本程序不用）
        /// <summary>
        /// Profile listing and deletion throw NotSupportedException, so profile management calls
        /// through this provider fail.
        /// </summary>
        public override int DeleteProfiles(ProfileInfoCollection profiles) { throw new NotSupportedException(); }
        public override int DeleteProfiles(string[] usernames) { throw new NotSupportedException(); }
        public override int DeleteInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate) { throw new NotSupportedException(); }
        public override int GetNumberOfInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate) { throw new NotSupportedException(); }
        public override ProfileInfoCollection GetAllProfiles(ProfileAuthenticationOption authenticationOption, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection GetAllInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection FindProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection FindInactiveProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        #endregion
    }
}
