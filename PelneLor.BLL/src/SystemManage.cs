/*
 * Reads and edits site-wide settings through an ISystemManage from DataAccess.CreateSystemManages.
 * Editing takes every setting as a separate parameter and passes them all on in one call, while
 * reading returns a DataTable for an id.
 */
using System;
using System.Data;
using PelneLor.IDAL;
using PelneLor.DALFactory;
using PelneLor.Model;

namespace PelneLor.BLL
{
    public class SystemManage
    {
        /// <summary>
        /// Instance field: the factory is called once per SystemManage, and nothing here reassigns
        /// it.
        /// </summary>
        private ISystemManage ISM = DataAccess.CreateSystemManages();

        /// <summary>
        /// The parameters go to ISystemManage.Amend in the same order they are declared. Many share
        /// a type (string, int?, decimal? or DateTime?), so swapping two of them still compiles.
        /// Keep the order matched to the interface when adding or removing a setting. The nullable
        /// parameters let callers pass null, which is forwarded unchanged.
        /// </summary>
        public int Amend(int Sys_ID,string Sys_WebName,string Sys_Url,string Sys_KeyWord,string Sys_Describe,string Sys_Records,string Sys_Email,string Sys_Address,string Sys_Telephone,string Sys_Fax,string Sys_Mobile,string Sys_MobileForSend,string Sys_Copy,int? Sys_IsColse,string Sys_ColseExplain,int? Sys_IsBBSColse,string Sys_BBSColseExplain,int? Sys_IsAllowReg,int? Sys_DummyMoney,decimal? Sys_DummyMoneyNum,DateTime?Sys_DummyMoneyDateStart,DateTime? Sys_DummyMoneyDateEnd,int? Sys_IsRegGiveIntegral,decimal? Sys_RegGiveIntegralNum,DateTime? Sys_SorceDateStart,DateTime? Sys_SorceDateEnd,int? Sys_SiteMode,int? Sys_IsAllowWaterMark,int? Sys_WaterMarkPosition,int? Sys_IsAllowImageMark,int? Sys_ImageMarkPosition,int? Sys_ImageDiaphaneity,decimal? Sys_MarPriPropment,string Sys_ConSumeIntegralName,string Sys_ProductPrefix,int? Sys_CommentProduct,int? Sys_OrderRemind,int? Sys_CacheDelay,string Sys_StatCode,int? Sys_IsAllowVisitorBuy,int? Sys_Ordered,int?Sys_Payed,int? Sys_Consignment,string Sys_WaterMarkChatacter,int?Sys_WhetherSendEmail,int? Sys_WhetherRegAuditing)//编辑列表
        {
            return ISM.Amend(Sys_ID, Sys_WebName,Sys_Url, Sys_KeyWord,Sys_Describe, Sys_Records,Sys_Email, Sys_Address,Sys_Telephone,Sys_Fax,Sys_Mobile,Sys_MobileForSend, Sys_Copy, Sys_IsColse, Sys_ColseExplain,Sys_IsBBSColse, Sys_BBSColseExplain,Sys_IsAllowReg, Sys_DummyMoney, Sys_DummyMoneyNum, Sys_DummyMoneyDateStart, Sys_DummyMoneyDateEnd, Sys_IsRegGiveIntegral, Sys_RegGiveIntegralNum, Sys_SorceDateStart, Sys_SorceDateEnd, Sys_SiteMode, Sys_IsAllowWaterMark, Sys_WaterMarkPosition, Sys_IsAllowImageMark, Sys_ImageMarkPosition, Sys_ImageDiaphaneity, Sys_MarPriPropment, Sys_ConSumeIntegralName, Sys_ProductPrefix, Sys_CommentProduct, Sys_OrderRemind, Sys_CacheDelay, Sys_StatCode, Sys_IsAllowVisitorBuy, Sys_Ordered, Sys_Payed, Sys_Consignment, Sys_WaterMarkChatacter,Sys_WhetherSendEmail, Sys_WhetherRegAuditing);
        }

        public DataTable GetId(int id)
        {
            // Returns the data layer's DataTable for the id unchanged.
            return ISM.GetId(id);
        }
    }
}
