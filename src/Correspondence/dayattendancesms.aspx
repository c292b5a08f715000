<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="dayattendancesms.aspx.cs" Inherits="Correspondence_dayattendancesms" Title="Day Attendance SMS" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onShowClick() {
        if (_getBranchId() == 0 || _getSemesterId() == 0) { alert("Select the course, branch and semester"); return; }
        if ($.trim($("#txtDate").val()) == "") { alert("Enter the date (dd/mm/yyyy)"); return; }
        Correspondence_dayattendancesms.ShowDayAttendance(_getCourseId(), _getBranchId(), _getSemesterId(), _getSectionId(), $.trim($("#txtDate").val()),
            _getChosenName("Course"), _getChosenName("Branch"), _getChosenName("Semester"), function (res) {
                if (!_showError(res)) $("#divAttendance").html(res.value);
            });
    }

    // Each checked absentee's parent: the message of hdnMsg with the student in place of ~ and the periods missed.
    function _onClickSMS() {
        var rollNos = [], mobiles = [], messages = [], heads = $("#tblAttendance tr:eq(0) td"), template = $("#<%= hdnMsg.ClientID %>").val();
        $("#tblAttendance tr:gt(0)").each(function () {
            var cells = this.cells, periods = [];
            if (!$(cells[1]).find("input")[0].checked || cells[2].title == "") return;
            for (var i = 4; i < cells.length; i++) if ($(cells[i]).text() == "A") periods.push($(heads[i]).attr("name") == "E" ? "Extra Class" : $(heads[i]).attr("name"));
            rollNos.push($(cells[2]).text()); mobiles.push(cells[2].title);
            messages.push(template.replace("~", $(cells[3]).text()) + periods.join(", ") + " on " + $.trim($("#txtDate").val()));
        });
        if (mobiles.length == 0) { alert("Check the absentees to send to"); return; }
        Correspondence_dayattendancesms.SendSMSToAbsentees(rollNos, mobiles, messages, _getBranchId(), _getSemesterId(), _getSectionId(), $.trim($("#txtDate").val()), function (res) {
            if (_showError(res)) return;
            $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " parent(s)" : res.value);
            _onShowClick();
        });
    }

    function _onCancelClick() {
        $("#divAttendance").html("");
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Day Attendance SMS</td></tr>
    <tr><td><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
        Date <input type="text" id="txtDate" class="txtField" style="width:90px" /> (dd/mm/yyyy)
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divAttendance"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
<asp:HiddenField ID="hdnMsg" runat="server" />
</asp:Content>
