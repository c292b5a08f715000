<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="examattendancesms.aspx.cs" Inherits="Correspondence_examattendancesms" Title="Untitled Page" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<title>Send SMS : Internal Marks and Day Attendance</title>
<script src="Scripts/MarksAndAttendanceSMS.js" type="text/javascript"></script>
<script type="text/javascript">
    function _onBodyLoad() {
    }

    function _onShowClick() {
        if (!($("#ddlExam").val() > 0)) { alert("Select the class and the exam"); return; }
        var subjects = _chosenSubjects();
        Correspondence_examattendancesms.ShowStudentsList(_getBranchId(), _getSemesterId(), $("#ddlExam").val(), $("#ddlSubject").val(), _getSectionId(),
            subjects.ids, subjects.names, function (res) { if (!_showError(res)) $("#divMainResults").html(res.value); });
    }

    // The parents of the checked (absent) students: the subjects each missed of the exam.
    function _onSendSMS() {
        var rollNos = [], mobiles = [], messages = [], heads = $("#tblList tr:eq(0) td");
        $("#tblList tr:gt(0)").each(function () {
            var chk = $(this).find("input:checkbox")[0], cells = this.cells, missed = [];
            if (!chk || !chk.checked || cells[2].title == "") return;
            for (var i = 4; i < cells.length; i++) if ($(cells[i]).text() == "A") missed.push($(heads[i]).text());
            rollNos.push($(cells[2]).text()); mobiles.push(cells[2].title);
            messages.push("Dear Parent, your ward " + $(cells[3]).text() + " was absent for the " + $("#ddlExam option:selected").text() + " exam in " + missed.join(", "));
        });
        if (mobiles.length == 0) { alert("No absentees checked"); return; }
        Correspondence_examattendancesms.SendExamAttendanceSMS(rollNos, mobiles, messages, function (res) {
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " parent(s)" : res.value);
        });
    }
</script>
<uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

     &nbsp;&nbsp;

     

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

     &nbsp;

     &nbsp;

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

                <div id="divInternalExams" class="divResultsNRobot">
                </div>
                <div id="divSubjects" class="divResultsNRobot">
                </div>                
                <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" />
                <div id="divMainResults" class="divResultsNRobot"></div>
                <span id="lblMessage" class="errorMsg"></span>
</asp:Content>
