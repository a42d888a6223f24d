<%@ Page Language="C#" Debug="true" EnableEventValidation="false" AutoEventWireup="true" ValidateRequest="false"
    Inherits="PelneLor.Web.Admin.Product.Brand_Edit" %>

<%@ Import Namespace="PelneLor.Common" %>
<%@ Import Namespace="PelneLor.BLL" %>
<%@ Import Namespace="PelneLor.Model" %>
<%@ Import Namespace="System.Data" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head" runat="server">
    <title></title>
    <link href="../../css/basic_layout.css" type="text/css" rel="Stylesheet" />
    <link href="../style/admin_style.css" type="text/css" rel="stylesheet" />
    <script src="../style/Select.js" type="text/javascript"></script>
    <script src="../../scripts/jquery/jquery-1.8.2.min.js" type="text/javascript"></script>
    <script src="../style/ajaxbeforvalidate.js" type="text/javascript"></script>
    <script type="text/javascript" src="../style/Product_Class.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <div class="optitle">
        当前位置：管理首页-》商品管理-》编辑品牌
    </div>
    <div id="opzone">
        本功能允许管理员添加或修改对应的商品品牌。
    </div>
    <div id="tab_02">
        <table width="100%" border="0" cellspacing="0" class="tableframe">
            <tr>
                <td width="50%">
                    <table width="100%" border="0" cellspacing="0" cellpadding="0" class="table_02">
                        <tr>
                            <td width="15%" height="35" align="right">
                                品牌LOGO：
                            </td>
                            <td width="85%">
                                <asp:FileUpload ID="FileUpload" runat="server" />
                                <asp:Label ID="Label2" runat="server"></asp:Label>
                            </td>
                        </tr>
                        <tr>
                            <td height="35" align="right">
                                商品类别：
                            </td>
                            <td>
                                <asp:HiddenField ID="ClassID" runat="server" />
                                <asp:TextBox ID="tbProductClass" runat="server" Width="396px" ReadOnly="True"></asp:TextBox>
                                <input id="cbType" name="cbType" type="checkbox" onclick="javascript:this.checked==true?document.getElementById('otherCategories').style.display='':document.getElementById('otherCategories').style.display='none';" />
                                <span style="color: blue;">取消</span>
                            </td>
                        </tr>
                        <tr>
                            <td height="35" align="right">
                                品牌性质：
                            </td>
                            <td>
                                <asp:CheckBoxList ID="tbBrandProperty" runat="server" RepeatDirection="Horizontal"
                                    RepeatColumns="3">
                                    <asp:ListItem Value="1">热销</asp:ListItem>
                                    <asp:ListItem Value="2">团购</asp:ListItem>
                                    <asp:ListItem Value="3">拍卖</asp:ListItem>
                                    <asp:ListItem Value="4">新上</asp:ListItem>
                                    <asp:ListItem Value="5">推荐</asp:ListItem>
                                    <asp:ListItem Value="6">包邮</asp:ListItem>
                                </asp:CheckBoxList>
                            </td>
                        </tr>
                        <tr>
                            <td height="35" align="right">
                                商品分类：
                            </td>
                            <td>
                                <div id="unite_div" class="productClass">
                                    <div>
                                        <div id="div_category">
                                            <dl id="LlCategories" style="display: none">
                                                <dt><span id="CategoriesValue">一级分类：</span>
                                                    <input id="StairCategories" name="StairCategories" type="text" value="<%=StairCategories %>"/>
                                                    <%=rpitchon %>
                                                </dt>
                                                <dd>
                                                    <span class="ClassOne">
                                                        <%=StairSelectList%></span> <span class="ClassTwo">
                                                            <%=SecondaryCategoriesList%></span> <span class="ClassThree">
                                                                <%=ThirdClassCategoriesList%></span> <span class="clear"></span>
                                                </dd>
                                            </dl>
                                            <div id="otherCategories">品牌另类分类：<%=cdType %></div>
                                        </div>
                                    </div>
                                </div>
                            </td>
                        </tr>
                        <tr>
                            <td height="35" align="right">
                                品牌简介：
                            </td>
                            <td>
                                <asp:TextBox ID="tbDescription" runat="server" CssClass="tboption" Height="120" TextMode="MultiLine" Width="400"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                &nbsp;
                            </td>
                            <td>
                                <asp:Button ID="Button1" runat="server" CssClass="buttoncss" Height="30px" Text="修改"
                                    Width="60px" OnClick="Button1_Click" />
                                <asp:Label ID="lbInfo" style="color:red" runat="server"></asp:Label>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </div>
</form>
</body>
</html>
