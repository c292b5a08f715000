<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="staffsms.aspx.cs" Inherits="Correspondence_staffsms" Title="SMS To Staff" %>

<%@ Register Assembly="FUA" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    var _transType;

    function _onBodyLoad() {
        _transType = $("#<%= hdnTransType.ClientID %>").val();
        $(".mailOnly").css("display", _transType == "E" ? "" : "none");
        _fillEmployees();
    }

    function _fillEmployees() {
        $("#lblMessage").html("");
        Correspondence_staffsms.ShowEmployees($("#<%= ddlDept.ClientID %>").val(), $("#ddlEmployeeType").val(), _transType, function (res) {
            if (!_showError(res)) $("#divEmployees").html(res.value);
        });
    }

    function _onSendClick() {
        var to = [], codes = [], message = $.trim($("#txtMessage").val());
        $("#tblEmployees tr:gt(0)").each(function () {
            var chk = $(this).find("input:checkbox")[0];
            if (chk.checked && chk.title != "") { to.push(chk.title); codes.push($.trim($(this.cells[2]).text())); }
        });
        if (to.length == 0) { alert("Check the employees to send to"); return; }
        if (message == "") { alert("Enter the message"); return; }
        var done = function (res) {
            $("#divProcess").hide();
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + to.length + " employee(s)" : res.value);
        };
        $("#divProcess").show();
        if (_transType == "E")
            Correspondence_staffsms.SendEmail(to, codes, message, $.trim($("#txtSubject").val()), done);
        else
            Correspondence_staffsms.SendSMS(to, codes, message, "E", done);
    }
</script>
    <center>
        <span id="spnHead" runat="server" class="MainHead"> SMS To Staff</span><br />
        Department <asp:DropDownList ID="ddlDept" runat="server">
        </asp:DropDownList>
        Employees <select id="ddlEmployeeType" onchange="_fillEmployees()"><option value="A">All</option><option value="T">Teaching</option><option value="N">Non-teaching</option></select>
        <div id="divEmployees"></div>
        <table>
            <tr class="mailOnly"><td>Subject</td><td><input type="text" id="txtSubject" class="txtField" style="width:400px" /></td></tr>
            <tr><td>Message</td><td><textarea id="txtMessage" rows="3" style="width:400px" onkeyup="_checkTextAreaLength(this,null,'spncount')"></textarea><br /><span id="spncount"></span></td></tr>
            <tr class="mailOnly"><td>Attachments</td><td>
        <cc1:FileUploaderAJAX ID="FileUploaderAJAX1" runat="server" MaxFiles="3" showDeletedFilesOnPostBack="false" CssClass="submit" />
            </td></tr>
            <tr><td></td><td><input type="button" id="btnSend" value="Send" class="cmdButton" onclick="_onSendClick()" /></td></tr>
        </table>
        <span id="lblMessage" class="errorMsg"></span>
        <asp:HiddenField ID="hdnTransType" runat="server" />
    </center>
    <div id="divProcess" style="display: none; " >
        <span class="profileSubHead">Please wait while processing...</span></div>
</asp:Content>
