<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="markssms.aspx.cs" Inherits="Correspondence_markssms" Title="Marks SMS" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    // The progress shown while a send posts the page back.
    var $ModalProgress = {
        show: function () { $("#divProgress").show(); },
        hide: function () { $("#divProgress").hide(); }
    };

    function _onBodyLoad() {
        $ModalProgress.hide();
    }

    function _onSendSheetClick() {
        if ($.trim($("#<%= txtExam.ClientID %>").val()) == "" || $.trim($("#<%= txtSheet.ClientID %>").val()) == "") { alert("Enter the exam and the sheet name"); return false; }
        if ($("#<%= updFile.ClientID %>").val() == "") { alert("Choose the Excel file of the marks"); return false; }
        $ModalProgress.show();
        return true;
    }

    function _closeDisableWindow(div) {
        $ModalProgress.hide();
    }
</script>
<div id="divMain">
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Marks SMS To Parents</td></tr>
    <tr><td class="MainHead">A student's result</td></tr>
    <tr><td>Roll No <asp:TextBox ID="txtRollNumber" runat="server" CssClass="txtField" />
        Format <asp:DropDownList ID="ddlMarksSMSFormat" runat="server"><asp:ListItem Value="M">Marks</asp:ListItem><asp:ListItem Value="D">Detailed</asp:ListItem></asp:DropDownList>
        <asp:Button ID="btnSendResult" runat="server" Text="Send Result" CssClass="cmdButton" OnClientClick="$ModalProgress.show();" OnClick="btnSendResult_Click" /></td></tr>
    <tr><td class="MainHead">Marks of a sheet (roll numbers in its third column, a column a subject after them)</td></tr>
    <tr><td>Exam <input type="text" id="txtExam" runat="server" class="txtField" /> Held in <input type="text" id="txtHeld" runat="server" class="txtField" />
        Max marks <input type="text" id="txtMax" runat="server" class="txtField" size="4" /> Sheet <input type="text" id="txtSheet" runat="server" class="txtField" value="Sheet1" /></td></tr>
    <tr><td>Excel file <asp:FileUpload ID="updFile" runat="server" />
        <asp:Button ID="btnSend" runat="server" Text="Send Marks" CssClass="cmdButton" OnClientClick="return _onSendSheetClick();" OnClick="btnSend_Click" /></td></tr>
    <tr><td><div id="divProgress" style="display:none">Please wait while sending...</div>
        <div id="divEmbeddedReport"><div id="divReport" runat="server"></div></div></td></tr>
</table>
</div>
</asp:Content>
