<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="PelneLor.Web.Membercenter.Dynamic.Product" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><%= commandName %>商品</title>
    <script type="text/javascript">
        // the stock area comes from the area picker (configuration/system/iframe.aspx)
        function pickArea() {
            window.open("../../configuration/system/iframe.aspx?FileType=newsclass|tbAddress|ClassID&heights=260", "area", "width=420,height=300");
        }
        // sends a form post from the page's scripts and returns the answer
        function send(url, body) {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", url, false);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.send(body);
            return xhr.responseText;
        }
        // category columns: each choice loads the next level from Product.aspx (Option first/Secondarry/thirdarry)
        function loadClass(option, id, column) {
            var columns = ["secondSpan", "thirdSpan", "fourSpan"];
            for (var i = columns.indexOf(column); i < columns.length; i++) document.getElementById(columns[i]).innerHTML = "";
            document.getElementById(column).innerHTML = send("Product.aspx", "Option=" + option + "&ID=" + id);
        }
        function firstarry(id) { loadClass("first", id, "secondSpan"); }
        function Secondarry(id) { loadClass("Secondarry", id, "thirdSpan"); }
        function thirdarry(id) { loadClass("thirdarry", id, "fourSpan"); }
        // the chosen category: its brands and extended properties come from CheckProperty.aspx
        function OptionValue(id) {
            document.getElementById("txtPro_CID").value = id;
            document.getElementById("fenlei").value = "1";
            var parts = send("../../Admin/Product/CheckProperty.aspx", "brandID=" + id + "&propertyID=" + id);
            var cut = parts.indexOf("|");
            document.getElementById("brandSpan").innerHTML = parts.substring(0, cut);
            document.getElementById("propertySpan").innerHTML = parts.substring(cut + 1);
        }
        // related products / articles: search, then move the found options to the list that is saved
        function searchRelated(url, keyId, foundId) {
            document.getElementById(foundId).innerHTML = send(url + encodeURIComponent(document.getElementById(keyId).value), "");
        }
        function moveRelated(fromName, toName) {
            var from = document.getElementsByName(fromName)[0], to = document.getElementsByName(toName)[0];
            for (var i = 0; from && i < from.options.length; i++)
                if (from.options[i].selected && from.options[i].value != "0") to.appendChild(new Option(from.options[i].text, from.options[i].value));
        }
        function removeRelated(name) {
            var list = document.getElementsByName(name)[0];
            for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].selected) list.remove(i);
        }
        // before saving, every related item is chosen so that all of them are posted
        function selectAll() {
            var names = ["selPro_RelatingProIDSelect", "selPro_RelatingArtIDSelect"];
            for (var n = 0; n < names.length; n++) {
                var list = document.getElementsByName(names[n])[0];
                for (var i = 0; list && i < list.options.length; i++) list.options[i].selected = true;
            }
        }
        // gallery of a saved product
        function delProImgList(id, proID) {
            if (!confirm("确定删除该相册图片吗？")) return;
            var img = document.getElementById("img" + id + "Info").parentNode.getElementsByTagName("img")[0];
            var answer = send("../../Admin/Product/delProImgList.aspx", "proImg_ID=" + id + "&proID=" + proID + "&ProG_ImageAddress=" + encodeURIComponent(img.getAttribute("src").split("/List/")[1]));
            if (answer != "fail") document.getElementById("proImgList").innerHTML = answer;
        }
        function editProImgList(id, proID, inputId) {
            var answer = send("../../Admin/Product/editProImgList.aspx", "proImg_ID=" + id + "&proID=" + proID + "&ProG_ImageDescription=" + encodeURIComponent(document.getElementById(inputId).value));
            alert(answer.indexOf("success") == 0 ? "修改成功" : "修改失败");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><a href="../Shop/ProductList.aspx">店铺商品</a> | <a href="ProductList.aspx">已发布商品</a> 》 <%= commandName %>商品</div>
    <input type="hidden" id="txtPro_CID" name="txtPro_CID" value="<%= proClass_ID %>" />
    <input type="hidden" id="fenlei" name="fenlei" value="<%= pro_Id1 == "0" ? "1" : "0" %>" />
    <input type="hidden" id="productID" runat="server" />
    <table>
        <tr><td><asp:Label ID="Shop1" runat="server" Text="商品分类：" /></td>
            <td><asp:Label ID="StairLabel" runat="server" /><br />
                <%= StairSelectList %> <span id="secondSpan"></span> <span id="thirdSpan"></span> <span id="fourSpan"></span></td></tr>
        <tr><td>品牌：</td><td><span id="brandSpan"><%= pro_Brand_ID %></span></td></tr>
        <tr><td>扩展属性：</td><td><span id="propertySpan"><%= pro_Pro_PValues %></span></td></tr>
        <tr><td>商品名称：</td><td><asp:TextBox ID="txtPro_Name" runat="server" Width="400" /></td></tr>
        <tr><td>单位：</td><td><asp:DropDownList ID="ddlProU_ID" runat="server" /></td></tr>
        <tr><td>型号：</td><td><asp:TextBox ID="txtPro_MOdel" runat="server" /></td></tr>
        <tr><td>货号：</td><td><asp:TextBox ID="txtPro_NO" runat="server" /></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="txtPro_KeyWord" runat="server" /></td></tr>
        <tr style="display:<%= disArea %>"><td>库存地区：</td><td><span id="showClassTF" runat="server"><asp:TextBox ID="tbAddress" runat="server" ReadOnly="true" /><asp:HiddenField ID="ClassID" runat="server" />
                <a href="javascript:pickArea()">选择地区</a></span></td></tr>
        <tr><td>市场价：</td><td><asp:TextBox ID="txtPro_MarketPrice" runat="server" Text="0" /></td></tr>
        <tr><td>销售方式：</td><td><asp:DropDownList ID="ddlSaleType" runat="server">
            <asp:ListItem Value="1">现金购买</asp:ListItem><asp:ListItem Value="2">积分兑换</asp:ListItem><asp:ListItem Value="3">现金加积分</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>商城价：</td><td><asp:TextBox ID="txtPro_ShopPrice" runat="server" /></td></tr>
        <tr><td>积分价：</td><td><asp:TextBox ID="txtPro_IntegralPrice" runat="server" Text="0" /></td></tr>
        <tr><td>会员价：</td><td><%= rankPriceList %>（-1 为按会员等级折扣）</td></tr>
        <tr><td>消耗虚拟币：</td><td><asp:TextBox ID="txtPro_VirtualCurrencies" runat="server" Text="0" /></td></tr>
        <tr><td>赠送积分：</td><td><asp:TextBox ID="txtPro_Integral" runat="server" Text="0" /></td></tr>
        <tr><td>销售状态：</td><td><asp:CheckBoxList ID="cblPro_State" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem>热卖</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>特价</asp:ListItem><asp:ListItem>促销</asp:ListItem><asp:ListItem>新品</asp:ListItem><asp:ListItem>首页</asp:ListItem></asp:CheckBoxList></td></tr>
        <tr><td>指定：</td><td><asp:CheckBoxList ID="cblPro_Designation" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Selected="True">商城</asp:ListItem><asp:ListItem>店铺</asp:ListItem></asp:CheckBoxList></td></tr>
        <tr><td>重量：</td><td><asp:TextBox ID="txtPro_Weight" runat="server" Text="0" /><asp:DropDownList ID="ddlPro_WeightUnit" runat="server">
            <asp:ListItem Value="1">千克</asp:ListItem><asp:ListItem Value="0">克</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>库存：</td><td><asp:TextBox ID="txtPro_Stock" runat="server" Text="0" /> 报警数：<asp:TextBox ID="txtPro_Alarm" runat="server" Text="0" /></td></tr>
        <tr><td>最低购买数量：</td><td><asp:TextBox ID="txtPro_AuditCount" runat="server" Text="1" /></td></tr>
        <tr><td>审核：</td><td><asp:DropDownList ID="ddlPro_Audit" runat="server">
            <asp:ListItem Value="1">审核通过</asp:ListItem><asp:ListItem Value="2">未审核</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>点击量：</td><td><asp:TextBox ID="txtPro_onClicks" runat="server" Text="0" /></td></tr>
        <tr><td>允许评论：</td><td><asp:RadioButtonList ID="rblPro_IsAllowComment" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>成本价：</td><td><asp:TextBox ID="txtPro_CostPrice" runat="server" Text="0" /></td></tr>
        <tr><td>自动上下架：</td><td><asp:RadioButtonList ID="rblPro_IsAuto" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList>
            上架：<cc1:DatePicker ID="txtPro_AutoUp" runat="server" /> 下架：<cc1:DatePicker ID="txtPro_AutoDown" runat="server" /></td></tr>
        <tr><td>商品图片：</td><td><asp:FileUpload ID="fuPro_MarkPic" runat="server" /><asp:CheckBox ID="cbBreviary" runat="server" Text="自动生成缩略图" />
            <asp:Label ID="lbbig" runat="server" Visible="false"><img id="waterimg" runat="server" width="100" alt="" /></asp:Label></td></tr>
        <tr><td>缩略图：</td><td><asp:FileUpload ID="fuPro_SmallImages" runat="server" />
            <asp:Label ID="lbSmall" runat="server" Visible="false"><img id="Smallimg" runat="server" width="100" alt="" /></asp:Label></td></tr>
        <tr><td>相册：</td><td><div id="proImgList"><%= proImgList %></div>
            <input type="file" id="File1" runat="server" /> 描述：<input type="text" name="description" /></td></tr>
        <tr><td>简介：</td><td><asp:TextBox ID="txtPro_Description" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
        <tr><td>详细介绍：</td><td><FCKeditorV2:FCKeditor ID="txtPro_Content" runat="server" /></td></tr>
        <tr><td>相关商品：</td><td><input type="text" id="proKey" /> <input type="button" value="搜索" onclick="searchRelated('../../Admin/Product/CorrelationPro.aspx?searchWord=', 'proKey', 'proFound')" />
            <span id="proFound"></span> <input type="button" value="加入" onclick="moveRelated('selPro_RelatingProID', 'selPro_RelatingProIDSelect')" />
            <input type="button" value="移除" onclick="removeRelated('selPro_RelatingProIDSelect')" /><%= Pro_RelatingProID %></td></tr>
        <tr><td>相关文章：</td><td><input type="text" id="artKey" /> <input type="button" value="搜索" onclick="searchRelated('../../Admin/Product/CorrelationArticle.aspx?keyWord=', 'artKey', 'artFound')" />
            <span id="artFound"></span> <input type="button" value="加入" onclick="moveRelated('selPro_RelatingArtID', 'selPro_RelatingArtIDSelect')" />
            <input type="button" value="移除" onclick="removeRelated('selPro_RelatingArtIDSelect')" /><%= Pro_RelatingArtID %></td></tr>
        <tr><td>Meta标题：</td><td><asp:TextBox ID="txtPro_MetaTitle" runat="server" Width="400" /></td></tr>
        <tr><td>Meta关键字：</td><td><asp:TextBox ID="txtPro_MetaKeywords" runat="server" Width="400" /></td></tr>
        <tr><td>Meta描述：</td><td><asp:TextBox ID="txtPro_MetaDescription" runat="server" Width="400" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添 加" OnClick="btnAdd_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
