// Page script of Admin/Product/Brand_Edit.aspx: the parent-brand lists (the page's AjaxPro methods
// SecondaryCategories / ThirdClassCategories fill the next list) and the product category of the brand, chosen
// in the category picker (configuration/system/iframe.aspx?FileType=Productclass) into tbProductClass / ClassID.

// a brand of the first list was clicked: the brand goes under it, its children are listed
function StairMod(id) {
    document.getElementById("rpitchon").checked = false;
    document.getElementById("CategoriesValue").innerHTML = "二级分类：";
    var third = document.getElementsByClassName("ClassThree")[0];
    third.innerHTML = "";
    PelneLor.Web.Admin.Product.Brand_Edit.SecondaryCategories(id, function (res) {
        document.getElementsByClassName("ClassTwo")[0].innerHTML = res.value;
    });
}

// a brand of the second list was clicked: the brand goes under it, its children are listed
function SecondaryMod(id) {
    document.getElementById("CategoriesValue").innerHTML = "三级分类：";
    PelneLor.Web.Admin.Product.Brand_Edit.ThirdClassCategories(id, function (res) {
        document.getElementsByClassName("ClassThree")[0].innerHTML = res.value;
    });
}

// clicking the category field opens the category picker
window.onload = function () {
    document.getElementById("tbProductClass").onclick = function () {
        window.open("../../configuration/system/iframe.aspx?FileType=Productclass|tbProductClass|ClassID&heights=300", "category", "width=420,height=340");
    };
};
