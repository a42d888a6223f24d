/*
 * Declares site-wide settings access: one Amend that takes every setting for a Sys_ID as a
 * separate argument, and GetId that reads a record back as a DataTable.
 */
using System;
using System.Data;
namespace PelneLor.IDAL
{
    public interface ISystemManage
    {
        /// <summary>
        /// Arguments are positional and many share a type, so a swapped pair of strings or nullable
        /// ints still compiles; the nullable parameters let callers pass null.
        /// </summary>
        int Amend(int Sys_ID, string Sys_WebName, string Sys_Url, string Sys_KeyWord, string Sys_Describe, string Sys_Records, string Sys_Email, string Sys_Address, string Sys_Telephone, string Sys_Fax, string Sys_Mobile, string Sys_MobileForSend, string Sys_Copy, int? Sys_IsColse, string Sys_ColseExplain, int? Sys_IsBBSColse, string Sys_BBSColseExplain, int? Sys_IsAllowReg, int? Sys_DummyMoney, decimal? Sys_DummyMoneyNum, DateTime? Sys_DummyMoneyDateStart, DateTime? Sys_DummyMoneyDateEnd, int? Sys_IsRegGiveIntegral, decimal? Sys_RegGiveIntegralNum, DateTime? Sys_SorceDateStart, DateTime? Sys_SorceDateEnd, int? Sys_SiteMode, int? Sys_IsAllowWaterMark, int? Sys_WaterMarkPosition, int? Sys_IsAllowImageMark, int? Sys_ImageMarkPosition, int? Sys_ImageDiaphaneity, decimal? Sys_MarPriPropment, string Sys_ConSumeIntegralName, string Sys_ProductPrefix, int? Sys_CommentProduct, int? Sys_OrderRemind, int? Sys_CacheDelay, string Sys_StatCode, int? Sys_IsAllowVisitorBuy, int? Sys_Ordered, int? Sys_Payed, int? Sys_Consignment, string Sys_WaterMarkChatacter, int? Sys_WhetherSendEmail, int? Sys_WhetherRegAuditing);
        /// <summary>
        /// Returns an untyped DataTable, so callers read its columns by name.
        /// </summary>
        DataTable GetId(int id);
    }
}
