<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="EmployeeInbox.aspx.cs" Inherits="EmployeeInbox" Title="Inbox" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    var _toIds = {}, _deptIds = {};

    $(document).ready(function () {
        GetPermissions();
        ShowHideDivs('I');
        $("#<%= ddlDepartment.ClientID %>").val(0);
    });

    // I the inbox, C a new message, M an opened message.
    function ShowHideDivs(show) {
        $("#divInbox").css("display", show == 'I' ? "block" : "none");
        $("#divCompose").css("display", show == 'C' ? "block" : "none");
        $("#divMessage").css("display", show == 'M' ? "block" : "none");
        if (show == 'I') _loadInbox();
    }

    function _loadInbox() {
        EmployeeInbox.GetEmployeeMessages(function (res) {
            if (!_showError(res)) $("#divInboxList").html(res.value);
        });
    }

    function ShowMessageDetails(messageId, isOpen) {
        EmployeeInbox.GetMessageDetails(messageId, isOpen, function (res) {
            if (_showError(res)) return;
            $("#divMessageBody").html(res.value);
            ShowHideDivs('M');
        });
    }

    function _onDeleteClick() {
        var ids = "";
        $("#tblMessages tr:gt(0)").each(function () {
            if ($(this).find("input:checkbox")[0].checked) ids += $.trim(this.cells[0].innerHTML) + ",";
        });
        if (ids == "") { alert("Check the messages to delete"); return; }
        EmployeeInbox.deleteInbox(ids, function (res) {
            if (_showMessage(res)) _loadInbox();
        });
    }

    function _onComposeClick() {
        _toIds = {}; _deptIds = {};
        $("#txtSubject, #txtMessageDesc").val("");
        $("#spnTo").html(""); $("#divEmployees").html("");
        ShowHideDivs('C');
    }

    function FillEmployees() {
        var deptId = $("#<%= ddlDepartment.ClientID %>").val();
        if (deptId == 0) { $("#divEmployees").html(""); return; }
        EmployeeInbox.LoadEmployees(deptId, function (res) {
            if (!_showError(res)) $("#divEmployees").html(res.value);
        });
    }

    // The checked employees of the department shown join the recipients.
    function SetEmployees() {
        $("#tblEmployees tr:gt(0)").each(function () {
            var chk = $(this).find("input:checkbox")[0];
            if (chk && chk.checked) _toIds[$.trim(this.cells[0].innerHTML)] = $(this.cells[3]).text();
        });
        _deptIds[$("#<%= ddlDepartment.ClientID %>").val()] = true;
        $("#spnTo").text($.map(_toIds, function (name) { return name; }).join(", "));
        $("#divEmployees").html("");
    }

    function _onSendClick() {
        var empIds = $.map(_toIds, function (name, id) { return id; }).join(",");
        if (empIds == "") { alert("Choose the employees to send to"); return; }
        if ($.trim($("#txtSubject").val()) == "") { alert("Enter the subject"); return; }
        EmployeeInbox.SendMessages($("#txtSubject").val(), $("#txtMessageDesc").val(), empIds,
            $.map(_deptIds, function (v, id) { return id; }).join(","), function (res) {
                if (_showMessage(res)) ShowHideDivs('I');
            });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Inbox</td></tr>
    <tr><td><a href="#" class="spanLink" onclick="ShowHideDivs('I')">Inbox</a> | <a href="#" class="spanLink" onclick="_onComposeClick()">New Message</a></td></tr>
    <tr><td>
        <div id="divInbox">
            <div id="divInboxList"></div>
            <input type="button" id="btnDelete" value="Delete" class="cmdButton" onclick="_onDeleteClick()" />
        </div>
        <div id="divMessage" style="display:none">
            <div id="divMessageBody"></div>
            <input type="button" value="Back" class="cmdButton" onclick="ShowHideDivs('I')" />
        </div>
        <div id="divCompose" style="display:none">
            <table width="100%">
                <tr><td style="width:10%">To</td><td><span id="spnTo"></span></td></tr>
                <tr><td>Department</td><td><asp:DropDownList ID="ddlDepartment" runat="server" Width="65%" /><div id="divEmployees"></div></td></tr>
                <tr><td>Subject</td><td><input type="text" id="txtSubject" class="txtField" style="width:65%" /></td></tr>
                <tr><td>Message</td><td><textarea id="txtMessageDesc" rows="5" style="width:65%"></textarea></td></tr>
                <tr><td></td><td><input type="button" id="btnSend" value="Send" class="cmdButton" onclick="_onSendClick()" /></td></tr>
            </table>
        </div>
    </td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
