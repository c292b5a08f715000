<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="detainedstudentssms.aspx.cs" Inherits="Correspondence_detainedstudentssms" Title="SMS To Detained Students" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onShowClick() {
        if ($("#ddlCourse").val() == 0) { alert("Select the course"); return; }
        Correspondence_detainedstudentssms.ShowStudentsList($("#ddlCourse").val(), $("#<%= ddlbatch.ClientID %>").val(), function (res) {
            if (!_showError(res)) $("#divStudents").html(res.value);
        });
    }

    // Each checked student's checkbox holds the mobile number (value) and roll number (title).
    function onSendSMSClick() {
        var mobiles = [], rollNos = [], message = $.trim($("#txtmessage").val());
        $("#tblstudents tr:gt(0) input:checkbox:checked").each(function () { mobiles.push(this.value); rollNos.push(this.title); });
        if (mobiles.length == 0) { alert("Check the students to send to"); return; }
        if (message == "") { alert("Enter the message"); return; }
        Correspondence_detainedstudentssms.SendSMS(rollNos, mobiles, message, function (res) {
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " student(s)" : res.value);
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS To Detained Students</td></tr>
    <tr><td>Course <select id="ddlCourse" class="cmbField"><option value="0">-Select-</option><% foreach (System.Data.DataRow dr in new NsCAPDAL.CAPAdminDAL().GetCourses(false)[0].Rows) { %><option value="<%= dr["CourseId"] %>"><%: dr["CourseName"] %></option><% } %></select>
        Batch <asp:DropDownList ID="ddlbatch" runat="server" />
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
