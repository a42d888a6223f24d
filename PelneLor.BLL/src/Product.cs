using System;
using System.Data;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.BLL
{
	/// <summary>
	/// Product
	/// </summary>
	public class Product
	{
        /// <summary>
        /// Product operations; every method forwards to this one data-access object, made per
        /// instance.
        /// </summary>
        PelneLor.IDAL.IProduct IPC = PelneLor.DALFactory.DataAccess.CreateProduct();
		#region X

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="Prb"></param>
        /// <returns></returns>
		public int Create(PelneLor.Model.Product Prb)
		{
            return IPC.Create(Prb);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="Prb"></param>
        /// <returns></returns>
		public int Amend(PelneLor.Model.Product Prb)
		{
            return IPC.Amend(Prb);
		}

        /// <summary>
        /// Id参数修改
        /// </summary>
        /// <param name="id">删除标识</param>
        /// <param name="columnName">参数字段</param>
        /// <param name="value">参数值</param>
        /// <returns>结果</returns>
        public int Amend(int id, string columnName, object value)
        {
            return IPC.Amend(id,columnName,value);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="id">商品编号</param>
        /// <returns></returns>
        public int Delect(int id)
		{
            return IPC.Delete(id);
		}

        /// <summary>
        /// 获取全部商品资料(后台-商品管理)
        /// </summary>
        /// <returns>Product</returns>
        public List<PelneLor.Model.Product> GetAll()
        {
            return IPC.GetAll();
        }

        /// <summary>
        /// 根据字段获取
        /// </summary>
        /// <param name="columnName">查询字段</param>
        /// <param name="value">查询值</param>
        /// <returns></returns>
        public List<PelneLor.Model.Product> getcolumn(string columnName, object value)
        {
            return IPC.getcolumn(columnName, value);
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        /// <returns>Product</returns>
        public List<PelneLor.Model.Product> GetList(string columnName, object value,
            string ProP_ID, string Pro_CID, string Brand_ID)
        {
            return IPC.GetList(columnName, value, ProP_ID, Pro_CID, Brand_ID);
        }

        /// <summary>
        /// 商品评价评论列表
        /// </summary>
        /// <param name="strwhere">where条件语句</param>
        /// <returns></returns>
        public List<PelneLor.Model.Product> PjList(string strwhere)
        {
            return IPC.PjList(strwhere);
        }

        /// <summary>
        /// 商品价格查询
        /// </summary>
        /// <returns>Product</returns>
        public List<PelneLor.Model.Product> GetListyz(string strWhere)
        {
            return IPC.GetListyz(strWhere);
        }

        /// <summary>
        /// 商品搜索之查找品牌
        /// </summary>
		/// <returns></returns>
        public List<PelneLor.Model.Product> GetId(int id)
        {
            return IPC.GetId(id);
        }

		#endregion

        /// <summary>
        /// 专区查询方法
        /// </summary>
        /// <param name="columnName">查询字段</param>
        /// <param name="Key">查询判断值</param>
        /// <param name="Description">排序语句</param>
        /// <param name="CID">查询判断值</param>
        /// <returns>Product</returns>
        public List<PelneLor.Model.Product> GetSpeArea(string columnName,string Key, string Description,int CID)
        {
            return IPC.GetSpeArea(columnName, Key, Description, CID);
        }

        /// <summary>
        /// 商品搜索关键词SQL语句
        /// </summary>
        /// <param name="num">显示行数</param>
        /// <param name="columnList">查询列名列表</param>
        /// <param name="tableName">表名</param>
        /// <param name="where">查询条件</param>
        /// <param name="order">排序语句</param>
        /// <returns></returns>
        public DataSet GetSearchKey(int num, string columnList, string tableName, string where, string order)
        {
            return IPC.GetSearchKey(num,columnList,tableName,where,order);
        }

        /// <summary>
        /// 获取最新一个商品
        /// </summary>
        /// <returns>返回值</returns>
        public int getLastPro_ID()
        {
            return IPC.getLastPro_ID();
        }

        /// <summary>
        /// 同类销售排行
        /// </summary>
        /// <param name="Num">显示行数</param>
        /// <param name="classID">栏目编号</param>
        /// <param name="proID">商品ID</param>
        /// <param name="condition">排序条件</param>
        /// <returns>返回DataSet</returns>
        public DataSet GetSameSaleTop(int Num, string classID, int proID, string condition)
        {
            return IPC.GetSameSaleTop(Num, classID, proID, condition);
        }

        /// <summary>
        /// 获取(参数：排序条件)
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>Product实体类</returns>
        public List<PelneLor.Model.Product> GetListSort(string strWhere)
        {
            return IPC.GetListSort(strWhere);
        }

        /// <summary>
        /// 搜索商品（标签替换语句）
        /// </summary>
        /// <param name="letterShowNum">以列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="picLetterShowNum">以图片+列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="picListShowNum">以图片列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="userPriceListShow">会员价格显示 0会员登录由系统自动判断1一直显示会员价格2一直隐藏会员价格</param>
        /// <param name="introShow">是否显示简介 0不显示1显示</param>
        /// <param name="introShowNum">简介只在以图片+列表显示时才显示</param>
        /// <param name="titleNum">商品名称字数</param>
        /// <param name="classShow">是否显示类别名称 0不显示1显示</param>
        /// <param name="brandShow">是否显示品牌名称 0不显示1显示</param>
        /// <param name="stateShow">是否显示状态</param>
        /// <param name="area">区域</param>
        /// <returns>返回搜索结果记录数</returns>
        public string PelneLor_searchProResult(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow, string area)
        {
            return IPC.PelneLor_searchProResult(letterShowNum,picLetterShowNum,picListShowNum,userPriceListShow,introShow, introShowNum,titleNum,classShow, brandShow,stateShow,area);
        }

        /// <summary>
        /// 搜索商品页面分页函数
        /// </summary>
        /// <param name="startPage">查询起始位置</param>
        /// <param name="searchResultCount">查询数据量</param>
        /// <param name="perNum">每页显示条数</param>
        /// <param name="orderMode">排序模式</param>
        /// <param name="dispalyMode">显示模式</param>
        /// <param name="url">链接</param>
        /// <param name="orderType">类型</param>
        /// <returns>string</returns>
        private string PelneLor_SearchResultPager(int startPage, int searchResultCount, int perNum, string orderMode, string dispalyMode, string url,string orderType)
        {
            return IPC.PelneLor_SearchResultPager(startPage,searchResultCount,perNum,orderMode,dispalyMode,url,orderType);
        }

        /// <summary>
        /// 首页栏目推荐商品显示
        /// </summary>
        /// <param name="firstClassNum">栏目</param>
        /// <param name="letterProNum">每个栏目对应的商品数</param>
        /// <param name="order">排序方式</param>
        /// <returns></returns>
        public string PelneLor_firstClassProShow(int firstClassNum, int letterProNum, string order)
        {
            return IPC.PelneLor_firstClassProShow(firstClassNum,letterProNum,order);
        }

        /// <summary>
        /// 商品对比函数
        /// </summary>
        /// <param name="showBrand">参数值</param>
        /// <param name="showIntro">参数值</param>
        /// <param name="showWeight">参数值</param>
        /// <returns></returns>
        public string PelneLor_proComapre(int showBrand, int showIntro, int showWeight)
        {
            return IPC.PelneLor_proComapre(showBrand, showIntro, showWeight);
        }

        /// <summary>
        /// 栏目热销商品显示
        /// </summary>
        /// <param name="showNum">栏目数</param>
        /// <param name="titleNum">名称数</param>
        /// <param name="titleLogo">标签设置</param>
        /// <param name="order">排序</param>
        /// <returns></returns>
        public string PelneLor_firstClassHotPro(int showNum, int titleNum, string titleLogo, string order)
        {
            return IPC.PelneLor_firstClassHotPro(showNum,titleNum,titleLogo,order);
        }

        /// <summary>
        /// 推荐商品
        /// </summary>
        /// <param name="showNum">商品数</param>
        /// <param name="titleNum">名称</param>
        /// <param name="titleLogo">链接文字</param>
        /// <param name="order">支持1编号2销量3价格 </param>
        /// <returns></returns>
        public string PelneLor_topCommandPro(int showNum, int titleNum, string titleLogo, string order)
        {
            return IPC.PelneLor_topCommandPro(showNum,titleNum,titleLogo,order);
        }

        /// <summary>
        /// 特价商品显示方式
        /// </summary>
        /// <param name="showNum">显示</param>
        /// <param name="titleNum">名称</param>
        /// <param name="titleLogo">文字</param>
        /// <param name="order">排序</param>
        /// <returns></returns>
        public string PelneLor_speciaPro(int showNum, int titleNum, string titleLogo, string order)
        {
            return IPC.PelneLor_speciaPro(showNum,titleNum,titleLogo,order);
        }

        /// <summary>
        /// 推荐/评级/最热等商品批量操作
        /// </summary>
        /// <param name="proIDList">商品ID串</param>
        /// <param name="command">标识</param>
        /// <returns>返回受影响行数</returns>
        public int operatePro(string proIDList, int command)
        {
            return IPC.operatePro(proIDList, command);
        }

        /// <summary>
        /// 指定商品显示
        /// </summary>
        /// <param name="proType">类型</param>
        /// <param name="showNum">显示</param>
        /// <param name="colNum">列表</param>
        /// <param name="titleNum">名称</param>
        /// <param name="showImg">图片</param>
        /// <param name="showMarketPrice">图片</param>
        /// <param name="titleLogo">链接文字</param>
        /// <param name="imgTarget">图片链接</param>
        /// <param name="titleTarget">名称设置</param>
        /// <returns></returns>
        public string PelneLor_proInfo(int proType, int showNum, int colNum, int titleNum, int showImg, int showMarketPrice, string titleLogo, string imgTarget, string titleTarget)
        {
            return IPC.PelneLor_proInfo(proType,showNum,colNum,titleNum,showImg,showMarketPrice,titleLogo,imgTarget,titleTarget);
        }

        /// <summary>
        /// 参数修改
        /// </summary>
        /// <param name="id">删除标识</param>
        /// <param name="columnName">参数字段</param>
        /// <param name="value">参数值</param>
        /// <param name="jiaOrjian">添加还是删除字段</param>
        /// <returns>结果(1:表示成功;0:表示失败)</returns>
        public int Amend(int id, string columnName, object value, string jiaOrjian)
        {
            return IPC.Amend(id,columnName,value,jiaOrjian);
        }

        /// <summary>
        /// 产品详细页商品评论
        /// </summary>
        /// <param name="perPageNum">每页显示记录</param>
        /// <returns>返回函数</returns>
        public string PelneLor_proComment(int perPageNum)
        {
            return IPC.PelneLor_proComment(perPageNum);
        }

        /// <summary>
        /// 商品评论显示
        /// </summary>
        /// <returns>函数</returns>
        public string PelneLor_commentCount()
        {
            return IPC.PelneLor_commentCount();
        }

        /// <summary>
        /// 产品详细页相关信息
        /// </summary>
        /// <param name="infoType">1为关联商品/2为浏览了查看此商品的顾客，还浏览了/3为浏览了查看此商品的顾客，还购买了标签替换</param>
        /// <returns>返回取得的标签替换语句</returns>
        public string PelneLor_proRelationInfo(int infoType)
        {
            return IPC.PelneLor_proRelationInfo(infoType);
        }

        /// <summary>
        /// 商品关联显示
        /// </summary>
        /// <param name="infoType">关联类型1关联商品2顾客浏览3顾客购买4关联文章</param>
        /// <param name="Pro_ID">商品ID</param>
        /// <returns>取得关联信息标签替换</returns>
        public string PelneLor_proRelationInfo(int infoType, int Pro_ID)
        {
            return IPC.PelneLor_proRelationInfo(infoType,Pro_ID);
        }

        /// <summary>
        /// 显示商品对应的评论咨询信息
        /// </summary>
        /// <returns></returns>
        public string PelneLor_proCommentInfo()
        {
            return IPC.PelneLor_proCommentInfo();
        }

        /// <summary>
        /// 顾客评论列表
        /// </summary>
        /// <returns></returns>
        public string PelneLor_feedbackList()
        {
            return IPC.PelneLor_feedbackList();
        }

        /// <summary>
        /// 显示商品评论信息
        /// </summary>
        /// <param name="Type">评论类型</param>
        /// <param name="showNum">显示评论数</param>
        /// <returns>返回评论标签替换</returns>
        public string PelneLor_Comment(int Type, int showNum)
        {
            return IPC.PelneLor_Comment(Type,showNum);
        }

        /// <summary>
        /// 热评商品首页显示
        /// </summary>
        /// <param name="showNum">商品数</param>
        /// <param name="titleNum">商品名称</param>
        /// <returns></returns>
        public string PelneLor_hotCommentPro(int showNum, int titleNum)
        {
            return IPC.PelneLor_hotCommentPro(showNum, titleNum);
        }

        /// <summary>
        /// 热点品牌首页显示
        /// </summary>
        /// <param name="showNum">品牌数</param>
        /// <param name="titleNum">品牌名称长度</param>
        /// <returns></returns>
        public string PelneLor_hotBrand(int showNum, int titleNum)
        {
            return IPC.PelneLor_hotBrand(showNum, titleNum);
        }

        /// <summary>
        /// 首页显示商品评级
        /// </summary>
        /// <param name="commentType">商品评级类型</param>
        /// <param name="showNum">显示数量</param>
        /// <param name="titleNum">产品名称数（0：为显示全部名称）</param>
        /// <returns>返回标签替换语句</returns>
        public string PelneLor_commentOrder(int commentType, int showNum, int titleNum)
        {
            return IPC.PelneLor_commentOrder(commentType,showNum,titleNum);
        }

        /// <summary>
        /// 首页最热标签显示
        /// </summary>
        /// <param name="showNum">读取标签数</param>
        /// <param name="titleNum">名称字符串</param>
        /// <returns></returns>
        public string PelneLor_hotTag(int showNum,int titleNum)
        {
            return IPC.PelneLor_hotTag(showNum,titleNum);
        }

        /// <summary>
        /// 首页最新产品评论显示
        /// </summary>
        /// <param name="perPageNum">评论数</param>
        /// <param name="commentType">显示标记</param>
        /// <returns></returns>
        public string PelneLor_proNewComment(int perPageNum, int commentType)
        {
            return IPC.PelneLor_proNewComment(perPageNum,commentType);
        }

        /// <summary>
        /// 产品点击数+1
        /// </summary>
        /// <param name="Pro_ID">商品编号</param>
        public void addHit(int Pro_ID)
        {
            IPC.addHit(Pro_ID);
        }

        /// <summary>
        /// Returns one entity, unlike GetId, which returns a list.
        /// </summary>
        public PelneLor.Model.Product GetIdModel(int Pro_ID)
        {
            return IPC.GetIdModel(Pro_ID);
        }

        /// <summary>
        /// 全部
        /// </summary>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页记录数量</param>
        /// <param name="RecordCount">输出记录总数量</param>
        /// <param name="PageCount">输出页码总数量</param>
        /// <returns></returns>
        public List<PelneLor.Model.Product> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetAll(PageIndex, PageSize, out RecordCount, out PageCount);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.Product> GetListByColumn(string columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
            return IPC.GetListByColumn(columnName, value, PageIndex, PageSize, out RecordCount, out PageCount);
		}

        /// <summary>
        /// 促销分类查询
        /// </summary>
        /// <param name="Field">显示字段</param>
        /// <param name="Condition">查询条件</param>
        /// <param name="Table">显示表</param>
        /// <param name="OrderBy">排序语句</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="RecordCount">返回记录总数</param>
        /// <param name="PageCount">返回页码总数</param>
        /// <returns></returns>
        public DataTable SalesPromotion(string Field, string Condition,string Table,string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.SalesPromotion(Field, Condition, Table, OrderBy, PageIndex, PageSize, out RecordCount, out PageCount);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<PelneLor.Model.Product> GetListByColumn(string Field, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
            return IPC.GetListByColumn(Field, Condition, PageIndex, PageSize, out RecordCount, out PageCount);
		}

        /// <summary>
        /// 获得数据列表(带排序字段)
        /// </summary>
        /// <param name="Field">显示字段</param>
        /// <param name="OrdcerFields">排序字段</param>
        /// <param name="Condition">查询条件</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="RecordCount">返回记录总数</param>
        /// <param name="PageCount">返回页码总数</param>
        /// <returns></returns>
        public List<PelneLor.Model.Product> GetListByColumn(string Field, string OrdcerFields, string Condition, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            return IPC.GetListByColumn(Field, OrdcerFields, Condition, PageIndex, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 获取商品视图基本信息
        /// </summary>
        /// <param name="indexField">索引字段</param>
        /// <param name="showField">显示字段</param>
        /// <param name="minNum">开始值</param>
        /// <param name="maxNum">结束值</param>
        /// <param name="whereStr">条件</param>
        /// <param name="orderStr">排序</param>
        /// <returns></returns>
        public DataTable GetProductInfoBase(string indexField, string showField, int minNum, int maxNum, string whereStr, string orderStr)
        {
            return IPC.GetProductInfoBase(indexField, showField, minNum, maxNum, whereStr, orderStr);
        }

        /// <summary>
        /// 搜索商品（标签替换语句）
        /// </summary>
        /// <param name="letterShowNum">以列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="picLetterShowNum">以图片+列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="picListShowNum">以图片列表显示时，当位于最后一行时，显示的商品数量</param>
        /// <param name="userPriceListShow">会员价格显示 0会员登录由系统自动判断1一直显示会员价格2一直隐藏会员价格</param>
        /// <param name="introShow">是否显示简介 0不显示1显示</param>
        /// <param name="introShowNum">简介只在以图片+列表显示时才显示</param>
        /// <param name="titleNum">商品名称字数</param>
        /// <param name="classShow">是否显示类别名称 0不显示1显示</param>
        /// <param name="brandShow">是否显示品牌名称 0不显示1显示</param>
        /// <param name="stateShow">是否显示状态</param>
        /// <param name="area">区域</param>
        /// <returns>返回搜索结果记录数</returns>
        public string PelneLor_SearchProResulter(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow, string area)
        {
            return IPC.PelneLor_SearchProResulter(letterShowNum, picLetterShowNum, picListShowNum, userPriceListShow, introShow, introShowNum, titleNum, classShow, brandShow, stateShow, area);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            return IPC.Delete(id);
        }

        /// <summary>
        /// 获得数据列表(查询单个表格的数据列表)
        /// </summary>
        ///<param name="fldlist">显示字段列表</param>
        ///<param name="contentflds">查询字段html特征多个字段串联在一起</param>
        ///<param name="PageIndex">当前页码</param>
        ///<param name="PageSize">每页显示记录数</param>
        ///<param name="RecordCount">返回记录总数</param>
        ///<param name="PageCount">返回页码总数</param>
        ///<param name="strWhere">查询条件</param>
        ///<param name="strOrder">排序条件语句</param>
        ///<returns></returns>
        public DataTable GetPages(string fldlist, string contentflds, int PageIndex, int PageSize, out int RecordCount, out int PageCount, string strWhere, string strOrder)
        {
            return IPC.GetPages(fldlist, contentflds, PageIndex, PageSize, out RecordCount, out PageCount, strWhere, strOrder);
        }

        /// <summary>
        /// 获取组合字符串
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>返回结果</returns>
        public string GetFormentStr(string strWhere)
        {
            return IPC.GetFormentStr(strWhere);
        }

        /// <summary>
        /// 寻找ID
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public string GetIdListStr(string strWhere)
        {
            return IPC.GetIdListStr(strWhere);
        }
	}
}
