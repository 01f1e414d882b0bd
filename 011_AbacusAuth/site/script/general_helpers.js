// Script of the AbacusAuth panel pages: the lists that the pages fill from AJAXHandler.aspx, and the
// forms that post a chosen value back to the page.
var PIN_ALLOWED_CHARS_STR = "0123456789";
var list_url = "", list_page = 0, list_pages = 1, list_size = 10;

function _ge(id) { return document.getElementById(id); }

function Set_Next_Field(id, hide) {
    var field = _ge(id);
    if (field) field.style.visibility = hide ? "hidden" : "visible";
}

// Fills the element "list" with the uidata of an AJAXHandler.aspx request (its ps and cp are added).
function loadlist(url, page) {
    list_url = url;
    list_page = page || 0;
    var request = new XMLHttpRequest();
    request.onreadystatechange = function () {
        if (request.readyState != 4 || !request.responseXML) return;
        var uidata = request.responseXML.getElementsByTagName("uidata")[0];
        if (!uidata) return;
        _ge("list").innerHTML = uidata.getAttribute("value");
        list_pages = parseInt(uidata.getAttribute("maxpages"), 10) || 1;
    };
    request.open("GET", url + (url.indexOf("?") < 0 ? "?" : "&") + "ps=" + list_size + "&cp=" + list_page, true);
    request.send(null);
}

function listpage(step) {
    if (list_page + step >= 0 && list_page + step < list_pages) loadlist(list_url, list_page + step);
}

// Sets the named fields of the page's form, then posts it.
function submitform(values) {
    var form = document.forms[0];
    for (var name in values) form.elements[name].value = values[name];
    form.submit();
}

// A row of a list: its value is posted as selected_data.
function onselect(value) { submitform({ selected_data: decodeURIComponent(value) }); }

// A row of a list whose value is posted by a button later.
function onselect_listonly(value) { _ge("selected_data").value = decodeURIComponent(value); }

// A row of a list of several choices: its value is added to or taken from selected_data.
function onselect_multiplelist(value) {
    value = decodeURIComponent(value);
    var field = _ge("selected_data"), values = field.value ? field.value.split(",") : [], at = values.indexOf(value);
    if (at < 0) values.push(value); else values.splice(at, 1);
    field.value = values.join(",");
}

// Posts to an AJAXHandler.aspx request, shows the uidata of its answer in the element "status" and loads the
// list again.
function postrequest(url, data) {
    var request = new XMLHttpRequest();
    request.onreadystatechange = function () {
        if (request.readyState != 4 || !request.responseXML) return;
        var uidata = request.responseXML.getElementsByTagName("uidata")[0];
        _ge("status").innerHTML = uidata ? uidata.getAttribute("value") : request.responseText;
        if (list_url) loadlist(list_url, list_page);
    };
    request.open("POST", url, true);
    request.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    request.send(data);
}

// The value of a field of the page, "" when the page has none.
function fieldvalue(id) { var field = _ge(id); return field ? field.value : ""; }

// Releases (operation "release", "print_delete") or deletes ("cancel") the jobs of selected_data with the
// options of the page's fields, through an AJAXHandler.aspx request (tp=jobcontrol or jobEPRcontrol).
function jobcontrol(url, operation) {
    var ids = fieldvalue("selected_data");
    if (ids == "") return;
    postrequest(url, "id=" + ids + "&operation=" + operation + "&qty=" + fieldvalue("print_quantity") + "&duplex=" + fieldvalue("dupVal")
        + "&staple=" + fieldvalue("stapVal") + "&color=" + fieldvalue("clrVal"));
    _ge("selected_data").value = "";
}
