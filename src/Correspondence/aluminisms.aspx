<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="aluminisms.aspx.cs" Inherits="Correspondence_aluminisms" Title="SMS To Alumni" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    var _divstudents, _divreport;

    function _onBodyLoad() {
        _divstudents = document.getElementById("divStudents");
        _divreport = document.getElementById("lblMessage");
        _fillBranches(document.getElementById("<%= ddlCourse.ClientID %>"));
    }

    function _fillBranches(ddl) {
        Correspondence_aluminisms.FillBranches(ddl.value, function (res) { if (!_showError(res)) $("#divBranch").html(res.value); });
    }

    function _onShowClick() {
        Correspondence_aluminisms.ShowStudentsList($("#<%= ddlCourse.ClientID %>").val(), $("#ddlBranch").val() || 0, $("#<%= ddlBatch.ClientID %>").val(), function (res) {
            if (!_showError(res)) _divstudents.innerHTML = res.value;
        });
    }

    function _onSendClick() {
        var rollNos = [], mobiles = [], message = $.trim($("#txtMessage").val());
        $("#tblStudents tr:gt(0)").each(function () {
            if ($(this).find("input:checkbox")[0].checked) { rollNos.push($.trim($(this.cells[2]).text())); mobiles.push($.trim($(this.cells[4]).text())); }
        });
        if (mobiles.length == 0) { alert("Check the students to send to"); return; }
        Correspondence_aluminisms.SendSMS(rollNos, mobiles, message, function (res) {
            if (!_showError(res)) _divreport.innerHTML = res.value == "" ? "SMS sent to " + mobiles.length + " alumni" : res.value;
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS To Alumni</td></tr>
    <tr><td>Course <asp:DropDownList ID="ddlCourse" runat="server" /> Branch <span id="divBranch"></span>
        Batch <asp:DropDownList ID="ddlBatch" runat="server" />
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
