<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="attendancesms.aspx.cs" Inherits="Correspondence_attendancesms" Title="Attendance SMS" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
    }

    function _sendSMS() {
        if ($("#<%= ddlMonth.ClientID %>").val() == "0" || $("#<%= ddlYear.ClientID %>").val() == "0") { alert("Select the month and year"); return false; }
        if ($.trim($("#<%= txtSheet.ClientID %>").val()) == "") { alert("Enter the sheet name"); return false; }
        if ($("#<%= updFile.ClientID %>").val() == "") { alert("Choose the Excel file"); return false; }
        showProcessDialog('divMain', true);
        return true;
    }

    function showProcessDialog(id, show) {
        $("#divProcess").css("display", show ? "block" : "none");
    }
</script>
<div id="divMain">
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Attendance SMS To Parents</td></tr>
    <tr><td>Month <asp:DropDownList ID="ddlMonth" runat="server">
            <asp:ListItem Value="0" Text="-Month-" /><asp:ListItem Value="Jan" Text="Jan" /><asp:ListItem Value="Feb" Text="Feb" />
            <asp:ListItem Value="Mar" Text="Mar" /><asp:ListItem Value="Apr" Text="Apr" /><asp:ListItem Value="May" Text="May" />
            <asp:ListItem Value="Jun" Text="Jun" /><asp:ListItem Value="Jul" Text="Jul" /><asp:ListItem Value="Aug" Text="Aug" />
            <asp:ListItem Value="Sep" Text="Sep" /><asp:ListItem Value="Oct" Text="Oct" /><asp:ListItem Value="Nov" Text="Nov" />
            <asp:ListItem Value="Dec" Text="Dec" />
        </asp:DropDownList>
        Year <asp:DropDownList ID="ddlYear" runat="server" />
        Sheet <input type="text" id="txtSheet" runat="server" class="txtField" value="Sheet1" /></td></tr>
    <tr><td>Excel file <asp:FileUpload ID="updFile" runat="server" />
        <asp:Button ID="btnSend" runat="server" Text="Send SMS" CssClass="cmdButton" OnClientClick="return _sendSMS()" OnClick="btnSend_Click" />
        <asp:Button ID="btnUpload" runat="server" Text="Upload Attendance" CssClass="cmdButton" OnClientClick="return _sendSMS()" OnClick="btnUpload_Click" /></td></tr>
    <tr><td><div id="divProcess" style="display:none">Please wait while processing...</div><div id="divReport" runat="server"></div></td></tr>
</table>
</div>
</asp:Content>
