/*
 * 122_seed_shopowners.sql: what the shop owners' pages read.
 *   - shop ranks (PelneLor_ShopType) that Membercenter/Shop/AddShop.aspx and OpenShop.aspx offer with their rent
 *     and days, and the shop categories (PelneLor_ShopCategory) of AddShop's type list;
 *   - template 7,33 of Shop/dplxgl.aspx (the shop guestbook of the owner: {$InfoList$}, deleting through AjaxPro).
 */

INSERT INTO [PelneLor_ShopType] ([STName], [STPrice], [ExpendDays], [ProCount], [Content], [Attribute], [ShopSpace], [Taxis])
VALUES (N'普通店铺', 100, 365, 100, N'可经营100件商品，使用一年', '', 10240, 1)
GO
INSERT INTO [PelneLor_ShopType] ([STName], [STPrice], [ExpendDays], [ProCount], [Content], [Attribute], [ShopSpace], [Taxis])
VALUES (N'旺铺', 500, 365, 1000, N'可经营1000件商品，使用一年', '', 102400, 2)
GO

INSERT INTO [PelneLor_ShopCategory] ([scName], [scPID], [scPath], [scOrderBy], [IsUse], [AddDate]) VALUES (N'个人店铺', 0, '0', 1, 1, getdate())
GO
INSERT INTO [PelneLor_ShopCategory] ([scName], [scPID], [scPath], [scOrderBy], [IsUse], [AddDate]) VALUES (N'企业店铺', 0, '0', 2, 1, getdate())
GO

INSERT INTO [YX_Templates] ([Mo_Tp], [Mo_Channel], [Mo_Type], [Mo_IsDefault], [Mo_Name], [Mo_Content]) VALUES (1, 7, 33, 1, N'店铺留言管理', N'<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>店铺留言管理</title>
<script type="text/javascript">
function overColor(tr) { tr.style.backgroundColor = "#eeeeff"; }
function outColor(tr) { tr.style.backgroundColor = ""; }
function SelectAll(box) {
    var items = document.getElementsByName("chkItem");
    for (var i = 0; i < items.length; i++) items[i].checked = box.checked;
}
function hydele(id) {
    if (!confirm("确定删除这条留言吗？")) return;
    PelneLor.Web.Shop.dplxgl.GiftDel(id, function (res) { location.reload(); });
}
function plsc() {
    var items = document.getElementsByName("chkItem"), ids = "";
    for (var i = 0; i < items.length; i++) if (items[i].checked) ids += items[i].value + " ";
    if (ids == "") { alert("请选择要删除的留言"); return; }
    if (!confirm("确定删除选中的留言吗？")) return;
    PelneLor.Web.Shop.dplxgl.dels(ids, "", function (res) { location.reload(); });
}
</script></head>
<body>
{$InfoList$}
</body></html>')
GO
