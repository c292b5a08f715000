// The students list: fields chosen in the four columns of FillFields, or by the "Include" choices above them,
// for the students of a course (branch, section and batch optional) -> FillStudentsData -> the printable list.

$(document).ready(function () {
    Correspondence_rptstudentslist.FillFields(function (res) {
        if (!_showError(res)) $("#divFields").html(res.value);
    });
});

// The "Include" choices above the fields, and the columns of the list they stand for.
var _includeColumns = {
    chkCourse: "course", chkBranch: "branch", chkSemester: "semester", chkSection: "section", chkBatch: "batch",
    chkRollNo: "rollno", chkName: "studentname", chkMotherName: "mothername", chkFatherName: "fathername",
    chkFatherOccupation: "fatheroccupation", chkDob: "dob", chkGender: "gender", chkCast: "caste",
    chkMobileNumbers: "mobilenumber", chkMailingAddress: "correspondenceaddress", chkSscDetails: "tboard",
    chkSscHallTicketNumber: "thtno", chkSscYearOfPassing: "tyop", chkSscPercentage: "percentage1", chkPersonalEmail: "emailid"
};

function _showStudentsList(heads, names, tooltip) {
    if (_getCourseId() == 0) { $("#spnResult").html("Select the course"); return; }
    if (names.length == 0) { $("#spnResult").html("Choose the fields of the list"); return; }
    $("#spnResult").html("");
    Correspondence_rptstudentslist.FillStudentsData(_getCourseId(), $("#ddlBatch").val(), _getBranchId(), _getSectionId(), heads, names, function (res) {
        if (_showError(res)) return;
        $("#divreport").html(res.value);
        if (tooltip) $("#tblReport td.cellBorder").each(function () { this.title = heads[this.cellIndex - 1] || ""; });
    });
}

// The Report button of FillFields: the checked fields of the four columns.
function onStudentsListShowClick() {
    var heads = [], names = [];
    $("#tbl_ped, #tbl_acd, #tbl_pad, #tbl_add").find("input:checkbox:checked").each(function () {
        if (this.value == "0") return;
        names.push(this.value);
        heads.push($($(this).closest("tr")[0].cells[1]).text());
    });
    _showStudentsList(heads, names, false);
}

// Generate Report: the list of the "Include" choices; with tooltip 'yes' each cell names its column.
function btnGenReport_onclick(tooltip) {
    var heads = [], names = [];
    $.each(_includeColumns, function (id, column) {
        if (!$("#" + id).prop("checked")) return;
        names.push(column);
        heads.push($.trim($("label[for='" + id + "']").text()).replace(/^Include /, ""));
    });
    _showStudentsList(heads, names, tooltip == "yes");
    return false;
}
