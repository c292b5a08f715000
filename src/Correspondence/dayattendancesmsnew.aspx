<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="dayattendancesmsnew.aspx.cs" Inherits="Correspondence_dayattendancesmsnew" Title="" %>
<%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script language="javascript" type="text/javascript">
// <!CDATA[

function Button1_onclick() 
{
    if ($("#ddlCourse").val() == 0 || $("#ddlSemester").val() == 0) { alert("Select the course and semester"); return false; }
    if ($.trim($("#txtDate").val()) == "") { alert("Enter the date (dd/mm/yyyy)"); return false; }
    var branches = $("#ddlBranch").val() != 0 ? $("#ddlBranch option:selected") : $("#ddlBranch option:gt(0)");
    Correspondence_dayattendancesmsnew.FillAbsentStudents($("#ddlCourse").val(), $("#ddlSemester").val(),
        branches.map(function () { return parseInt(this.value); }).get(), branches.map(function () { return $(this).text(); }).get(),
        $("#ddlBatch").val(), $("#ddlSections").val(), $.trim($("#txtDate").val()), function (res) {
            if (!_showError(res)) $("#divAbsentees").html(res.value);
        });
    return false;
}

// Each class table (its heading names the branch, semester and section) sends to its checked absentees' parents.
function onSMSSendClick()
{
    var report = [], doa = $.trim($("#txtDate").val());
    $("table[name='tblbranch']").each(function () {
        var heads = $(this).find("tr:eq(0) td"), rollNos = [], mobiles = [], messages = [];
        $(this).find("tr:gt(0)").each(function () {
            var cells = this.cells, periods = [], chk = $(cells[1]).find("input[name='cbrow']")[0];
            if (!chk || !chk.checked) return;
            for (var i = 4; i < cells.length; i++) if ($(cells[i]).text() == "A") periods.push($(heads[i]).attr("name") == "E" ? "Extra Class" : $(heads[i]).attr("name"));
            rollNos.push($(cells[2]).text()); mobiles.push(chk.value);
            messages.push("Dear Parent, your ward " + $(cells[3]).text() + " is absent for the periods " + periods.join(", ") + " on " + doa);
        });
        if (mobiles.length == 0) return;
        var res = Correspondence_dayattendancesmsnew.SendSMSToAbsentees(rollNos, mobiles, messages, $(heads[0]).attr("name"), $(heads[1]).attr("name"), $(heads[2]).attr("name"), doa);
        report.push(res.error != null ? res.error : (res.value == "" ? "SMS sent to " + mobiles.length + " parent(s)" : res.value));
    });
    $("#lblMessage").html(report.length ? report.join("<br/>") : "No absentees checked");
    if (report.length) Button1_onclick();
}

function onSMSCancelClick()
{
    $("#divAbsentees").html("");
}

// ]]>
</script>

    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
        &nbsp;</p>
      
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
      &nbsp;  Day Attendance SMS Sent To All Parents Through SMS Gateway</p>  
    <p>&nbsp; <uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
        Batch <select id="ddlBatch"><% for (int y = General.ConvertUTCTimeToIndianTime().Year; y > General.ConvertUTCTimeToIndianTime().Year - 6; y--) { %><option><%= y %></option><% } %></select>
        Sections <select id="ddlSections"><option value="0">All</option><option value="1">1</option><option value="2">2</option><option value="3">3</option><option value="4">4</option></select></p>
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
     &nbsp;   Date :<input name="TextBox1" id="txtDate" type="text" /></p>
   
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
      &nbsp;  <input id="Button1" type="button" value="Send SMS" onclick="return Button1_onclick()" 
            style="font-size: medium; font-style: italic; font-variant: small-caps" /> 
    </p>
    <div id="divAbsentees"></div>
    <span id="lblMessage" class="errorMsg"></span>
</asp:Content>
