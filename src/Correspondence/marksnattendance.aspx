<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="marksnattendance.aspx.cs" Inherits="Correspondence_marksnattendance" Title="Untitled Page" %>

<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <title>Send SMS : Internal Marks and Day Attendance</title>
    <script src="Scripts/MarksAndAttendanceSMS.js" type="text/javascript"></script>
    <script type="text/javascript">
        var ddlYearId = '<%= ddlYear.ClientID %>';

        function _onBodyLoad() {
            $("#ddlReport").change(_showInputs);
            _showInputs();
        }

        // Each report shows the inputs it takes.
        function _showInputs() {
            var report = $("#ddlReport").val();
            $("#spnExam").css("display", report == "I" || report == "S" ? "" : "none");
            $("#divSubjects").css("display", report == "S" ? "" : "none");
            $("#spnMonth").css("display", report == "A" ? "" : "none");
            $("#spnDates").css("display", report == "N" ? "" : "none");
            $("#spnMarksSemester").css("display", report == "E" || report == "O" ? "" : "none");
            _onReset();
        }

        function _fillInternals() {
            Correspondence_marksnattendance.FillInternals(_getCourseId(), _getSemesterId(), function (res) {
                if (!_showError(res)) $("#divInternalExams").html(res.value);
            });
        }

        function _fillInternalExams() {
            _fillExams();
        }

        // The semesters whose external results can be shown: those of the course.
        function _fillExamYear() {
            _fillChooser("#ddlMarksSemester", _cbsSemesters, _getCourseId());
        }

        function _onShowClick() {
            var report = $("#ddlReport").val(), page = Correspondence_marksnattendance;
            var c = _getCourseId(), b = _getBranchId(), s = _getSemesterId(), sec = _getSectionId();
            var show = function (res) { if (!_showError(res)) $("#divMainResults").html(res.value); };
            if (b == 0 || s == 0) { alert("Select the course, branch and semester"); return; }
            if (report == "I") page.ShowInternalMarks(c, b, s, sec, $("#ddlExam").val() || 0, show);
            else if (report == "S") {
                var subjects = _chosenSubjects();
                page.ShowStudentsList(c, b, s, $("#ddlSubject").val() || 0, $("#ddlExam").val() || 0, sec, 0, subjects.ids, subjects.names, show);
            } else if (report == "A") {
                if ($("#" + ddlYearId).val() == "0") page.ShowAllAttendance(c, b, s, sec, "", show);
                else page.ShowMonthlyAttendance(c, b, s, sec, $("#ddlMonth").val() + "/" + $("#" + ddlYearId).val(), show);
            } else if (report == "N") page.ShowAttendanceNew(c, b, s, sec, $("#txtFromDate").val(), $("#txtToDate").val(), $("#ddlOperator").val(),
                $("#txtPercent").val(), $("#chkExcludeOthers").prop("checked"), $("#chkHostellers").prop("checked"), show);
            else if (report == "E") page.ShowExternalMarks(c, b, s, $("#ddlMarksSemester").val(), sec, show);
            else page.ShowExternalMarks_Old(c, b, s, $("#ddlMarksSemester").val(), sec, show);
        }

        // Each checked student: their marks or attendance, a heading and value a column, to the parent, the student or both.
        function _onSendClick() {
            var table = $("#divMainResults table[id]").filter("#tblMarks, #tblAttendance, #tblExtMarks, #tblInternalMarks")[0];
            var rows = $(table).find("tr"), heads = [], report = $("#ddlReport").val();
            $(rows[0]).find("td").each(function () { heads.push($.trim($(this).find("span").first().text() || $(this).text())); });
            var rollNos = [], mobiles = [], messages = [], studentMobiles = [], studentMessages = [];
            rows.slice(1).each(function () {
                var cells = this.cells, chk = $(cells[1]).find("input:checkbox")[0];
                if ($(this).attr("title") == "B" || !chk || !chk.checked) return;
                var name = $.trim($(cells[3]).text()), values = [];
                for (var i = 4; i < cells.length; i++) values.push(heads[i] + "-" + $.trim($(cells[i]).text()));
                var text = name + " (" + $.trim($(cells[2]).text()) + "): " + values.join(", ");
                rollNos.push($.trim($(cells[2]).text()));
                mobiles.push(table.id == "tblInternalMarks" ? cells[2].title : chk.title);
                messages.push("Dear Parent, " + text);
                studentMobiles.push(table.id == "tblInternalMarks" ? "" : cells[2].title);
                studentMessages.push("Dear Student, " + text);
            });
            if (rollNos.length == 0) { alert("Check the students to send to"); return; }
            var examId = report == "I" || report == "S" ? $("#ddlExam").val() : (report == "E" || report == "O" ? 1 : 0);
            Correspondence_marksnattendance.SendSMS(rollNos, mobiles, messages, $("#ddlSendTo").val(), studentMobiles, studentMessages,
                report == "A" || report == "N" ? "A" : "M", _getBranchId(), _getSemesterId(), _getSectionId(), examId, function (res) {
                    if (_showError(res)) return;
                    var parts = res.value.split("~");
                    $("#lblMessage").html(parts.join("") == "" ? "SMS sent for " + rollNos.length + " student(s)" : parts.join("<br/>"));
                });
        }
    </script>

    <uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    &nbsp;&nbsp;&nbsp;
    <asp:DropDownList ID="ddlYear" runat="server">
    </asp:DropDownList>
    &nbsp;
    <br />Report <select id="ddlReport">
        <option value="I">Internal marks</option><option value="S">Internal marks by subject</option>
        <option value="A">Attendance of a month / till now</option><option value="N">Attendance between dates</option>
        <option value="E">External marks</option><option value="O">External marks (earlier exam system)</option></select>
    <span id="spnExam"><span id="divInternalExams" class="divResultsNRobot"></span></span>
    <span id="spnMonth">Month <select id="ddlMonth"><option>01</option><option>02</option><option>03</option><option>04</option><option>05</option><option>06</option>
        <option>07</option><option>08</option><option>09</option><option>10</option><option>11</option><option>12</option></select> (year above)</span>
    <span id="spnDates">From <input type="text" id="txtFromDate" size="10" /> To <input type="text" id="txtToDate" size="10" /> (dd/mm/yyyy)
        <select id="ddlOperator"><option value="">All</option><option value="LT">At most</option><option value="GT">At least</option><option value="EQ">Equal to</option></select>
        <input type="text" id="txtPercent" size="4" />% <input type="checkbox" id="chkExcludeOthers" />Leave out other subjects <input type="checkbox" id="chkHostellers" />Hostellers only</span>
    <span id="spnMarksSemester">Semester of the results <select id="ddlMarksSemester"><option value="0">-Select-</option></select></span>
    <div id="divSubjects" class="divResultsNRobot"></div>
    <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" />
    Send to <select id="ddlSendTo"><option value="P">Parents</option><option value="S">Students</option><option value="B">Both</option></select>
    <div id="divInternalMarks" class="divResultsNRobot"><div id="divMainResults"></div></div>
    <span id="lblMessage" class="errorMsg"></span>
</asp:Content>
