// Client helpers that the module's pages and the HTML their Ajax methods make call.

// The signed-in user's rights on a page: every user of the module may add, edit and delete.
var _allownew = true, _allowedit = true, _allowdelete = true;
function GetPermissions() {
    _allownew = true; _allowedit = true; _allowdelete = true;
}

// An Ajax answer's error goes to lblMessage (or an alert); true when there was one.
function _showError(res) {
    if (res.error == null) return false;
    var lbl = document.getElementById("lblMessage") || document.getElementById("lblError");
    if (lbl) lbl.innerHTML = res.error; else alert(res.error);
    return true;
}

// Shows an Ajax method's answer (or its error); true when it went through.
function _showMessage(res) {
    if (_showError(res)) return false;
    var lbl = document.getElementById("lblMessage") || document.getElementById("lblError");
    if (lbl) lbl.innerHTML = res.value; else alert(res.value);
    return true;
}

// The header checkbox of a table checks or clears every row's checkbox.
function OnClickHeaderCheckBox(chk, tableId) {
    $("#" + tableId + " input:checkbox").not(chk).prop("checked", chk.checked);
}

// A row's checkbox: the header checkbox follows whether every row is checked.
function OnClickRowCheckBox(chk, tableId, headerId) {
    var rows = $("#" + tableId + " input:checkbox").not("#" + headerId);
    $("#" + headerId).prop("checked", rows.length == rows.filter(":checked").length);
}

// Prints the report that stands above the clicked Print button.
function PrintReport(button) {
    var report = $(button).closest("div.utilityButtons").parent();
    var w = window.open("", "_blank");
    w.document.write("<html><head><title>Report</title></head><body>" + report.html() + "</body></html>");
    $(w.document).find("div.utilityButtons").remove();
    w.document.close();
    w.print();
}

// The pages ran inside a frame of the application; standing alone there is nothing to resize.
function ResizeIFrame() {
    if (window.frameElement) window.frameElement.style.height = document.body.scrollHeight + "px";
}
