<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="feesduesms.aspx.cs" Inherits="Correspondence_feesduesms" Title="Fee Dues SMS" %>
<%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    $(document).ready(function () {
        AjaxGeneral.FillRevenues(function (res) { if (!_showError(res)) $("#divRevenues").html(res.value); });
    });

    function _onShowClick() {
        if ($("#ddlCourse").val() == 0) { alert("Select the course"); return; }
        var revenueIds = $("#spnRevenues input:checked").map(function () { return this.value; }).get().join(",");
        if (revenueIds == "") { alert("Check the fee heads"); return; }
        Correspondence_feesduesms.ShowFeesDues($("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(),
            $("#chkExcludeScholars").prop("checked"), revenueIds, function (res) {
                if (!_showError(res)) $("#divDues").html(res.value == "" ? "No fee dues" : res.value);
            });
    }

    // Each checked parent is sent their student's dues.
    function _onSendClick() {
        var mobiles = [], rollNos = [], messages = [];
        $("#tblDues tr:gt(0)").each(function () {
            var c = this.cells;
            if (!$(c[1]).find("input")[0].checked || $.trim($(c[4]).text()) == "") return;
            rollNos.push($.trim($(c[2]).text()));
            mobiles.push($.trim($(c[4]).text()));
            messages.push("Dear Parent, the fee dues of " + $.trim($(c[3]).text()) + " (" + $.trim($(c[2]).text()) + "): " + $.trim($(c[5]).text()) + ". Please pay at the earliest.");
        });
        if (mobiles.length == 0) { alert("Check the parents to send to"); return; }
        AjaxGeneral.SendSMS(mobiles, rollNos, messages, function (res) {
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " parent(s)" : res.value);
        });
    }

    function _onCancelClick() {
        $("#divDues").html("");
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Fee Dues SMS To Parents</td></tr>
    <tr><td><uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
        <input type="checkbox" id="chkExcludeScholars" />Exclude scholarship holders</td></tr>
    <tr><td>Fee heads <span id="divRevenues"></span>
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divDues"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
