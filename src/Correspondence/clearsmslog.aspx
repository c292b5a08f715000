<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="clearsmslog.aspx.cs" Inherits="Correspondence_clearsmslog" Title="Clear SMS Log" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onDeleteClick() {
        var from = $.trim($("#txtFromDate").val()), to = $.trim($("#txtToDate").val());
        if (from == "" || to == "") { alert("Enter the dates (dd/mm/yyyy)"); return; }
        if (!confirm("Delete the SMS log from " + from + " to " + to + "?")) return;
        Correspondence_clearsmslog.DeleteLog(from, to, $("input[name='rdoOf']:checked").val(), function (res) {
            _showMessage(res);
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Clear SMS Log</td></tr>
    <tr><td>From Date <input type="text" id="txtFromDate" class="txtField" style="width:90px" />
        To Date <input type="text" id="txtToDate" class="txtField" style="width:90px" /> (dd/mm/yyyy)</td></tr>
    <tr><td><input type="radio" name="rdoOf" id="rdoStudents" value="S" checked="checked" />Students
        <input type="radio" name="rdoOf" id="rdoEmployees" value="E" />Employees
        <input type="radio" name="rdoOf" id="rdoAll" value="A" />All
        <input type="button" id="btnDelete" value="Delete" class="cmdButton" onclick="_onDeleteClick()" /></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
