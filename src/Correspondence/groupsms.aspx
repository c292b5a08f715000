<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="groupsms.aspx.cs" Inherits="Correspondence_groupsms" Title="SMS To Group" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _fillMembers(ddl) {
        $("#lblMessage").html("");
        if (ddl.value == 0) { $("#divMembers").html(""); return; }
        GetPermissions();
        Correspondence_groupsms.FillMembers(ddl.value, _allownew, function (res) {
            if (!_showError(res)) $("#divMembers").html(res.value);
        });
    }

    function _sendSMS() {
        var mobiles = _checkedCells("tblMembers", 0, 2), message = $.trim($("#txtMessage").val());
        if (mobiles.length == 0) { alert("Check the members to send to"); return; }
        if (message == "") { alert("Enter the message"); return; }
        var codes = [], messages = [];
        for (var i = 0; i < mobiles.length; i++) { codes.push(""); messages.push(message); }
        $("#divProcess").show();
        Correspondence_groupsms.SendSMSToGroup(mobiles, codes, messages, "G", function (res) {
            $("#divProcess").hide();
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " member(s)" : res.value);
        });
    }

    function _onCancelClick() {
        $("#divMembers").html("");
        $("#<%= ddlGroup.ClientID %>").val(0);
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS To Group</td></tr>
    <tr><td>Group <asp:DropDownList ID="ddlGroup" runat="server" /></td></tr>
    <tr><td><div id="divMembers"></div></td></tr>
    <tr><td><div id="divProcess" style="display:none">Please wait while sending...</div><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
