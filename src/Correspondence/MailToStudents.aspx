<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="MailToStudents.aspx.cs" Inherits="Correspondence_MailToStudents" Title="Untitled Page" %>
<%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<%@ Register Assembly="FUA" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script type="text/javascript">
    function _onBodyLoad() {
        Correspondence_MailToStudents.getCasts(function (res) { if (!_showError(res)) $("#divCategory").html(res.value); });
    }

    function _onShowClick() {
        if ($("#ddlCourse").val() == 0) { alert("Select the course"); return; }
        Correspondence_MailToStudents.getStudentEmails($("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(),
            $("#ddlCategory option:selected").text(), function (res) { if (!_showError(res)) $("#divStudents").html(res.value); });
    }

    function _onSendClick() {
        var emails = [];
        $("#tblStudent tr:gt(0)").each(function () {
            if ($(this).find("input:checkbox")[0].checked) emails.push($.trim($(this.cells[4]).text()));
        });
        if (emails.length == 0) { alert("Check the students to mail"); return; }
        if ($.trim($("#txtSubject").val()) == "") { alert("Enter the subject"); return; }
        Correspondence_MailToStudents.SendMail(emails, $("#txtMessage").val(), $("#txtSubject").val(), _showMessage);
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">E-mail To Students</td></tr>
    <tr><td>
    <uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
        Category <span id="divCategory"></span>
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td>Subject <input type="text" id="txtSubject" class="txtField" style="width:60%" /></td></tr>
    <tr><td><textarea id="txtMessage" rows="5" style="width:70%"></textarea></td></tr>
    <tr><td>Attachments
    <cc1:FileUploaderAJAX ID="FileUploaderAJAX1" runat="server" MaxFiles="3" showDeletedFilesOnPostBack="false" CssClass="submit" />
    </td></tr>
    <tr><td><input type="button" id="btnSend" value="Send" class="cmdButton" onclick="_onSendClick()" /> <span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
