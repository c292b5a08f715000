// Shared by the pages that send internal marks and attendance by SMS (examattendancesms, marksnattendance): the
// choosers of the class's subjects and internal exams, through the page's own Ajax methods.

function _page() {
    return window.Correspondence_marksnattendance || window.Correspondence_examattendancesms;
}

function _fillSubjects() {
    _onReset();
    if (_getBranchId() == 0 || _getSemesterId() == 0) { $("#divSubjects").html(""); return; }
    _page().FillSubjects(_getCourseId(), _getBranchId(), _getSemesterId(), function (res) {
        if (!_showError(res)) $("#divSubjects").html("Subject " + res.value);
    });
}

function _fillExams() {
    _onReset();
    var fill = _page().FillExamTypes || _page().FillInternalExams;
    fill(_getCourseId(), _getSemesterId(), function (res) {
        if (!_showError(res)) $("#divInternalExams").html("Exam " + res.value);
    });
}

// The subjects the report has columns for: the one chosen, or all of them.
function _chosenSubjects() {
    var options = $("#ddlSubject").val() != 0 ? $("#ddlSubject option:selected") : $("#ddlSubject option:gt(0)");
    return { ids: options.map(function () { return parseInt(this.value); }).get(), names: options.map(function () { return $(this).text(); }).get() };
}

function _onReset() {
    $("#divMainResults").html("");
}
