<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="suggestions.aspx.cs" Inherits="Admin_suggestions" Title="Complaints and Suggestions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
        _showPrevious();
    }

    // The user's earlier complaints and suggestions: the answer holds the two lists split at ~.
    function _showPrevious() {
        Admin_suggestions.ShowCompalints(function (res) {
            if (_showError(res)) return;
            var parts = res.value.split("~");
            $("#divComplaints").html(parts[0]);
            $("#divSuggestions").html(parts.length > 1 ? parts[1] : "");
        });
    }

    function _onSubmitClick() {
        var text = $.trim($("#txtDescription").val());
        if (text == "") { alert("Enter your complaint or suggestion"); return; }
        var done = function (res) { if (_showMessage(res)) { $("#txtDescription").val(""); _showPrevious(); } };
        if ($("#rdoComplaint").prop("checked")) Admin_suggestions.SubmitComplaint(text, done);
        else Admin_suggestions.SubmitSuggestion(text, done);
    }

    function _onSearchClick() {
        Admin_suggestions.SearchComplaintsAndSuggestions($("#txtFromDate").val(), $("#txtToDate").val(), $("#ddlSearchOf").val(), function (res) {
            if (!_showError(res)) $("#divSearch").html(res.value);
        });
    }

    function onComplaintDeleteClick(link, serialNo, complaintOrSuggestion) {
        if (!confirm("Delete this?")) return;
        Admin_suggestions.DeleteComplaint(serialNo, complaintOrSuggestion, function (res) {
            if (_showMessage(res)) _onSearchClick();
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Complaints and Suggestions</td></tr>
    <tr><td><input type="radio" name="rdoType" id="rdoComplaint" checked="checked" />Complaint
        <input type="radio" name="rdoType" id="rdoSuggestion" />Suggestion<br />
        <textarea id="txtDescription" rows="4" style="width:60%"></textarea><br />
        <input type="button" id="btnSubmit" value="Submit" class="cmdButton" onclick="_onSubmitClick()" /></td></tr>
    <tr><td><div id="divComplaints"></div><div id="divSuggestions"></div></td></tr>
    <% if (Convert.ToString(Session["levelid"]) == "1") { %>
    <tr><td class="MainHead">Search</td></tr>
    <tr><td>From Date <input type="text" id="txtFromDate" class="txtField" style="width:90px" />
        To Date <input type="text" id="txtToDate" class="txtField" style="width:90px" /> (dd/mm/yyyy)
        <select id="ddlSearchOf"><option value="C">Complaints</option><option value="S">Suggestions</option></select>
        <input type="button" id="btnSearch" value="Search" class="cmdButton" onclick="_onSearchClick()" /></td></tr>
    <tr><td><div id="divSearch"></div></td></tr>
    <% } %>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
