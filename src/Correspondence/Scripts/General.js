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

// The checkboxes in column col of a table's rows (row 0 is the header).
function _rowCheckBoxes(tableId, col) {
    var boxes = [], rows = document.getElementById(tableId).rows;
    for (var i = 1; i < rows.length; i++) {
        var cell = rows[i].cells[col];
        var chk = cell ? $(cell).find("input:checkbox")[0] : null;
        if (chk) boxes.push(chk);
    }
    return boxes;
}

// The header checkbox checks or clears every row's checkbox in its column.
function OnClickHeaderCheckBox(tableId, col, chk, callback) {
    $(_rowCheckBoxes(tableId, col)).prop("checked", chk.checked);
    if (callback) callback();
}

// A row's checkbox: the header's checkbox follows whether every row is checked.
function OnClickRowCheckBox(tableId, col, callback) {
    var boxes = _rowCheckBoxes(tableId, col);
    var head = $(document.getElementById(tableId).rows[0].cells[col]).find("input:checkbox");
    head.prop("checked", $(boxes).filter(":checked").length == boxes.length);
    if (callback) callback();
}

// The values of column col for the checked rows of a table (checkbox in column chkCol).
function _checkedCells(tableId, chkCol, col) {
    var values = [];
    $(_rowCheckBoxes(tableId, chkCol)).each(function () {
        if (this.checked) values.push($.trim($($(this).closest("tr")[0].cells[col]).text()));
    });
    return values;
}

// Under an SMS text box: how many characters it holds and how many SMS of 160 that makes (cut at maxLength).
function _checkTextAreaLength(txt, maxLength, spanId) {
    if (maxLength && txt.value.length > maxLength) txt.value = txt.value.substring(0, maxLength);
    var n = txt.value.length;
    $("#" + spanId).text(n + " characters, " + Math.max(1, Math.ceil(n / 160)) + " SMS");
}

// A branch or semester chooser gets the items ([id, courseId, name]) of one course after its first option.
function _fillChooser(ddl, items, courseId) {
    $(ddl).find("option:gt(0)").remove();
    $.each(items, function (i, item) {
        if (item[1] == courseId) $(ddl).append($("<option>").val(item[0]).text(item[2]));
    });
}

// Prints the page's report (tblReport) in a window of its own.
function PrintReport() {
    var w = window.open("", "_blank");
    w.document.write("<html><head><title>Report</title></head><body>" + $("#tblReport").html() + "</body></html>");
    w.document.close();
    w.print();
}

// The pages ran inside a frame of the application; standing alone there is nothing to resize.
function ResizeIFrame() {
    if (window.frameElement) window.frameElement.style.height = document.body.scrollHeight + "px";
}
