<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="parentaddresses.aspx.cs" Inherits="Correspondence_parentaddresses" Title="Parents' Addresses" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
        GetPermissions();
    }

    function _onShowClick() {
        if (_getBranchId() == 0) { alert("Select the course and branch"); return; }
        Correspondence_parentaddresses.ShowAddresses(_getBranchId(), _getSemesterId(), _getSectionId(), _allowedit, function (res) {
            if (!_showError(res)) $("#divStudents").html(res.value);
        });
    }

    // The labels of the checked students (their roll numbers stand in brackets after their names).
    function _onPrintClick() {
        var rollNos = [];
        $("#tblStudents tr:gt(0)").each(function () {
            if ($(this).find("input:checkbox")[0].checked) rollNos.push(/\(([^)]*)\)/.exec($(this.cells[2]).text())[1]);
        });
        if (rollNos.length == 0) { alert("Check the students"); return; }
        Correspondence_parentaddresses.PrintAddresses(_getBranchId(), _getSemesterId(), _getSectionId(), rollNos, $("input[name='radType']:checked").val(), function (res) {
            if (_showError(res)) return;
            $("#divLabels").html(res.value);
            PrintReport();
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Parents' Addresses</td></tr>
    <tr><td><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td><div id="divLabels"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
