using System;
using System.Collections.Generic;
using System.Web.Security;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The seed rows of 011_PelneLorDatabase read through the business layer: the member ranks
    /// (members), the store theme (templates), the settings rows the pages read by ID and the
    /// administrator the back-office login checks. (Product categories: ProcedureTests2.)
    /// </summary>
    public class SchemaTests
    {
        [Fact]
        public void SeededMemberRanksAreListed()
        {
            List<Model.MemberRand> ranks = new BLL.MemberRand().GetAll();
            Model.MemberRand first = ranks.Find(r => r.Rank_ID == 1);
            Assert.NotNull(first);
            Assert.Equal("普通会员", first.Rank_name);
            Assert.Equal(100m, first.Rank_Discount);
        }

        [Fact]
        public void SeededStoreThemeIsListed()
        {
            List<Model.PelneLor_ShopThemes> themes = new BLL.PelneLor_ShopThemes().GetListByColumn("TState", 1);
            Assert.Contains(themes, t => t.TID == 1 && t.TDec == "default");
        }

        [Fact]
        public void SettingsRowsReadByIdExist()
        {
            Assert.Equal("/", Assert.Single(new BLL.Websitepz().GetId(1)).WP_Wzdz);
            Assert.Equal(1, Assert.Single(new BLL.Customercsz().GetId(1)).CP_Kqzc);
            Assert.Equal(0, Convert.ToInt32(new BLL.SystemManage().GetId(1).Rows[0]["Sys_IsColse"]));
        }

        [Fact]
        public void SeededAdministratorPassesTheLoginChecksWithAllRights()
        {
            Model.Administrators admin = Assert.Single(new BLL.Administrators().GetListByColumn("Admin_Name", "admin"));
            Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("admin888", "MD5"), admin.Admin_PassWord);
            Assert.NotEqual(1, admin.Admin_State);
            Assert.True(admin.Admin_ManageEndTime > DateTime.Now);
            Assert.Equal(0, admin.Admin_Power);
        }
    }
}
