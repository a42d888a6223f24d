// The validation script that Admin/Product/Brand_Edit.aspx links; the page calls none of its functions.
