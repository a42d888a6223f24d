// Page scripts of the product pages (Admin/Product): list paging (PageSet.navStr calls setpage), select-all boxes,
// the Option/ID posts the list pages answer, the category and brand trees, and the brand parent lists.

// PageSet.navStr: go to page i (the hidden fields Event and pageIndex are in the form)
function setpage(i) {
    document.getElementById("Event").value = "page";
    document.getElementById("pageIndex").value = i;
    document.forms[0].submit();
}

// ticks or clears every box named name
function checkAll(box, name) {
    var boxes = document.getElementsByName(name);
    for (var i = 0; i < boxes.length; i++) boxes[i].checked = box.checked;
}

// the values of the ticked boxes named name, comma separated
function checkedValues(name) {
    var boxes = document.getElementsByName(name), list = [];
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) list.push(boxes[i].value);
    return list.join(",");
}

// posts Option and ID to url, shows the answer when there is one, then reloads the page
function postOption(url, option, id, question) {
    if (!id || (question && !confirm(question))) return;
    var xhr = new XMLHttpRequest();
    xhr.open("POST", url, false);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.send("Option=" + encodeURIComponent(option) + "&ID=" + encodeURIComponent(id));
    if (xhr.responseText) alert(xhr.responseText);
    location.reload();
}

// a tree from "id,name,fatherID,flag;..." nodes: each node gets a box named px (value "fatherID_id", ticked when
// flag is 1) and the links that links(fatherID_id, node) returns
function drawTree(target, nodes, links) {
    var all = [], i;
    var rows = nodes.split(";");
    for (i = 0; i < rows.length; i++) {
        if (rows[i] == "") continue;
        var f = rows[i].split(",");
        all.push({ id: f[0], name: f[1], father: f[2], flag: f[3] });
    }
    function branch(father) {
        var html = "";
        for (var j = 0; j < all.length; j++) {
            var n = all[j];
            if (n.father != father) continue;
            var key = n.father + "_" + n.id;
            var inner = branch(n.id);
            html += "<li><input type=\"checkbox\" name=\"px\" value=\"" + key + "\"" + (n.flag == "1" ? " checked" : "") + " /> "
                + n.name + " " + links(key, n) + inner + "</li>";
        }
        return html == "" ? "" : "<ul>" + html + "</ul>";
    }
    document.getElementById(target).innerHTML = branch("0");
}

// brand parents (Pro_Brand_Add): the second list of a first-level brand, the third of a second-level one
function Stair(id) {
    PelneLor.Web.Admin.Product.Pro_Brand_Add.SecondaryCategories(id, function (res) { setClassList("ClassTwo", res.value); setClassList("ClassThree", ""); });
    document.getElementById("CategoriesValue").innerHTML = "二级分类：";
    document.getElementById("rpitchon").checked = false;
}
function Secondary(id) {
    PelneLor.Web.Admin.Product.Pro_Brand_Add.ThirdClassCategories(id, function (res) { setClassList("ClassThree", res.value); });
    document.getElementById("CategoriesValue").innerHTML = "三级分类：";
}

// the same on Brand_Edit
function StairMod(id) {
    PelneLor.Web.Admin.Product.Brand_Edit.SecondaryCategories(id, function (res) { setClassList("ClassTwo", res.value); setClassList("ClassThree", ""); });
    document.getElementById("CategoriesValue").innerHTML = "二级分类：";
    document.getElementById("rpitchon").checked = false;
}
function SecondaryMod(id) {
    PelneLor.Web.Admin.Product.Brand_Edit.ThirdClassCategories(id, function (res) { setClassList("ClassThree", res.value); });
    document.getElementById("CategoriesValue").innerHTML = "三级分类：";
}

function setClassList(className, html) {
    var spans = document.getElementsByTagName("span");
    for (var i = 0; i < spans.length; i++) if (spans[i].className == className) spans[i].innerHTML = html || "";
}

// a category list (select named selectName) kept in step with the hidden field hiddenId: the ids in the field are
// chosen on load, and each change writes the chosen ids back, comma separated
function bindClassList(selectName, hiddenId) {
    var list = document.getElementsByName(selectName)[0], hidden = document.getElementById(hiddenId);
    var chosen = "," + hidden.value + ",";
    for (var i = 0; i < list.options.length; i++) list.options[i].selected = chosen.indexOf("," + list.options[i].value + ",") >= 0;
    list.onchange = function () {
        var ids = [];
        for (var j = 0; j < list.options.length; j++) if (list.options[j].selected) ids.push(list.options[j].value);
        hidden.value = ids.join(",");
    };
}
