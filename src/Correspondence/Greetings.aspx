<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Greetings.aspx.cs" Inherits="Correspondence_Greetings" Title="Greetings" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onShowClick() {
        var date = $.trim($("#txtBirthDate").val());
        if (!/^\d{1,2}[\/\-.]\d{1,2}([\/\-.]\d{4})?$/.test(date)) { alert("Enter the date (dd/mm/yyyy)"); return; }
        Correspondence_Greetings.getStudents(date, $("#ddlStdOrEmp").val(), function (res) {
            if (!_showError(res)) $("#divreport").html(res.value);
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Birthday Greetings</td></tr>
    <tr><td>Date <input type="text" id="txtBirthDate" class="txtField" style="width:90px" /> (dd/mm/yyyy)
        <select id="ddlStdOrEmp"><option value="A">Students and staff</option><option value="S">Students</option><option value="E">Staff</option></select>
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divreport"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
