<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptalumnihistory.aspx.cs" Inherits="Correspondence_rptalumnihistory" Title="Alumni Report" %>
<%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    // The lookups chosen (-1: none yet), which the report's Cancel button clears.
    var _amlcompanyid = -1, _amldesigid = -1, _amllocationid = -1, _amlcourseid = -1, _amlcollegeid = -1;

    function _onShowClick() {
        var n = function (id) { return parseFloat($(id).val()) || 0; };
        _amlcompanyid = n("#ddlCompany"); _amllocationid = n("#ddlLocation"); _amlcourseid = n("#ddlHigherCourse"); _amlcollegeid = n("#ddlCollege");
        Correspondence_rptalumnihistory.ShowHistoryReport($("input[name='rdoStatus']:checked").val(), n("#ddlCourse"), n("#ddlBatch"), n("#ddlBranch"),
            _amlcompanyid, _amllocationid, _amlcourseid, _amlcollegeid, n("#txtExpFrom"), n("#txtExpTo"), n("#txtSalaryFrom"), n("#txtSalaryTo"), function (res) {
                if (!_showError(res)) $("#divreport").html(res.value);
            });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Alumni Report</td></tr>
    <tr><td><input type="radio" name="rdoStatus" value="W" checked="checked" />Working <input type="radio" name="rdoStatus" value="S" />Studying</td></tr>
    <tr><td><uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
        Batch <select id="ddlBatch"><option value="0">-All-</option><% for (int y = General.ConvertUTCTimeToIndianTime().Year; y > General.ConvertUTCTimeToIndianTime().Year - 15; y--) { %><option><%= y %></option><% } %></select></td></tr>
    <tr><td>Company <select id="ddlCompany"><option value="0">-All-</option><%= General.AlumniLookupOptions("Company") %></select>
        Location <select id="ddlLocation"><option value="0">-All-</option><%= General.AlumniLookupOptions("Location") %></select>
        Course <select id="ddlHigherCourse"><option value="0">-All-</option><%= General.AlumniLookupOptions("Course") %></select>
        College <select id="ddlCollege"><option value="0">-All-</option><%= General.AlumniLookupOptions("College") %></select></td></tr>
    <tr><td>Experience from <input type="text" id="txtExpFrom" size="4" /> to <input type="text" id="txtExpTo" size="4" /> years;
        Salary from <input type="text" id="txtSalaryFrom" size="8" /> to <input type="text" id="txtSalaryTo" size="8" />
        <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divreport"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
