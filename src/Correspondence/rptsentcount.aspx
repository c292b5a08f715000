<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptsentcount.aspx.cs" Inherits="Correspondence_rptsentcount" Title="SMS Sent Count" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onShowClick() {
        var from = $.trim($("#txtFromDate").val()), to = $.trim($("#txtToDate").val());
        if (from == "" || to == "") { alert("Enter the dates (dd/mm/yyyy)"); return; }
        $("#divDetails").html("");
        Correspondence_rptsentcount.ShowSMSCount($("#ddlReportBy").val(), from, to, function (res) {
            if (!_showError(res)) $("#divreport").html(res.value);
        });
    }

    function showSMSDetails(senderId, senderName) {
        Correspondence_rptsentcount.SentDetails($("#ddlReportBy").val(), $("#txtFromDate").val(), $("#txtToDate").val(), senderId, function (res) {
            if (!_showError(res)) $("#divDetails").html("<div class='MainHead'>SMS sent by " + $("<span>").text(senderName).html() + "</div>" + res.value);
        });
    }

    function onCancelClick() {
        $("#divreport").html("");
        $("#divDetails").html("");
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS Sent Count</td></tr>
    <tr><td>Count by <select id="ddlReportBy"><option value="D">Department</option><option value="E">Employee</option></select>
        From Date <input type="text" id="txtFromDate" class="txtField" style="width:90px" />
        To Date <input type="text" id="txtToDate" class="txtField" style="width:90px" /> (dd/mm/yyyy)
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divreport"></div></td></tr>
    <tr><td><div id="divDetails"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
