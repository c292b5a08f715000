<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="excelsms.aspx.cs" Inherits="Correspondence_excelsms" Title="SMS From Excel" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    // The chosen workbook is posted to the page, which keeps it; then SendSMSFromExcel sends the sheet's numbers the message.
    function _onSendClick() {
        var file = $("#fileExcel")[0].files[0], message = $.trim($("#txtMessage").val());
        if (!file) { alert("Choose the Excel file"); return; }
        if (message == "") { alert("Enter the message"); return; }
        var data = new FormData();
        data.append("fileExcel", file);
        var x = new XMLHttpRequest();
        x.open("POST", location.pathname, true);
        x.onload = function () {
            Correspondence_excelsms.SendSMSFromExcel(file.name.substring(file.name.lastIndexOf(".")), $.trim($("#txtSheet").val()), message, function (res) {
                if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent" : res.value);
            });
        };
        x.send(data);
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS To The Numbers Of An Excel Sheet</td></tr>
    <tr><td>Excel file (mobile numbers in the second column, codes in the third) <input type="file" id="fileExcel" accept=".xls,.xlsx" />
        Sheet <input type="text" id="txtSheet" class="txtField" value="Sheet1" /></td></tr>
    <tr><td>Message <textarea id="txtMessage" rows="3" style="width:60%" onkeyup="_checkTextAreaLength(this,null,'spncount')"></textarea> <span id="spncount"></span></td></tr>
    <tr><td><input type="button" id="btnSend" value="Send" class="cmdButton" onclick="_onSendClick()" /> <span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
