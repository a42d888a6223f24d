// Page scripts of the pickers that iframe.aspx?FileType=<kind>|<text field id>|<value field id> hosts
// (selectArea, batchSelectArea, selectProCategories): they load the lists from the ajax pages and hand
// the choice to the two fields of the page that opened the picker window.

// the answer of a GET request
function send(url) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, false);
    xhr.send(null);
    return xhr.responseText;
}

// writes name and id into the opener's fields named in FileType, then closes the picker window
function hand(id, name) {
    var fileType = (top.location.search.match(/[?&]FileType=([^&]*)/) || [])[1] || "";
    var fields = decodeURIComponent(fileType).split("|");
    var page = top.opener || top.parent;
    if (fields[1] && page.document.getElementById(fields[1])) page.document.getElementById(fields[1]).value = name;
    if (fields[2] && page.document.getElementById(fields[2])) page.document.getElementById(fields[2]).value = id;
    if (top.opener) top.close();
}

// trees (batchSelectArea_ajax.aspx, SelectCatetegories_ajax.aspx answer "Succee|||<parent>|||<html>"):
// treeUrl is the ajax page, multiple lets several items be chosen
var treeUrl = "", multiple = false, chosenIds = [], chosenNames = [];

// opens or closes the children of item id, loading them the first time
function SwitchImg(img, id) {
    var box = document.getElementById("Parent" + id);
    if (box.innerHTML == "") {
        var holder = document.createElement("div");
        holder.innerHTML = send(treeUrl + "?ParentId=" + id + "&rdm=" + Math.random());
        var parts = (holder.firstElementChild ? holder.firstElementChild.innerHTML : "").split("|||");
        if (parts[0] == "Succee") box.innerHTML = parts[2];
        box.style.display = "";
    } else {
        box.style.display = box.style.display == "none" ? "" : "none";
    }
}

// marks the clicked item
function SelectLable(span) {
    if (!multiple) {
        var spans = document.getElementsByTagName("span");
        for (var i = 0; i < spans.length; i++) spans[i].style.backgroundColor = "";
    }
    span.style.backgroundColor = span.style.backgroundColor ? "" : "#c0d8f0";
}

// remembers the clicked item (several when multiple, clicking again takes one back)
function sFiles(id, name) {
    if (!multiple) { chosenIds = [id]; chosenNames = [name]; return; }
    for (var i = 0; i < chosenIds.length; i++) {
        if (chosenIds[i] == id) { chosenIds.splice(i, 1); chosenNames.splice(i, 1); return; }
    }
    chosenIds.push(id);
    chosenNames.push(name);
}

// hands the chosen items to the opener
function ReturnValue() {
    hand(chosenIds.join(","), chosenNames.join(","));
}
