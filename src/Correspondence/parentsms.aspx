<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="parentsms.aspx.cs" Inherits="Correspondence_parentsms" Title="SMS To Parents" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
        GetPermissions();
        Correspondence_parentsms.getCasts(function (res) { if (!_showError(res)) $("#divCategory").html(res.value); });
        $("input[name='rdoFor']").click(_showFor);
        _showFor();
    }

    // One student by roll number, or a class with its filters.
    function _showFor() {
        var one = $("#rdoOne").prop("checked");
        $("#trRollNo").css("display", one ? "" : "none");
        $(".classFilter").css("display", one ? "none" : "");
        _onCancelClick();
    }

    function fillHostelRooms(ddl) {
        Correspondence_parentsms.ShowHostelRooms(ddl.value, function (res) { if (!_showError(res)) $("#divRooms").html(res.value); });
    }

    function _onShowClick() {
        var sendTo = $("input[name='rdoTo']:checked").val();
        var show = function (res) { if (!_showError(res)) $("#divStudents").html(res.value); };
        if ($("#rdoOne").prop("checked")) {
            if ($.trim($("#txtRollNo").val()) == "") { alert("Enter the roll number"); return; }
            Correspondence_parentsms.ShowStudentDetails($.trim($("#txtRollNo").val()), sendTo, show);
        } else {
            if (_getCourseId() == 0) { alert("Select the course"); return; }
            Correspondence_parentsms.ShowStudentsList(_getCourseId(), _getBranchId(), _getSemesterId(), _getSectionId(), sendTo,
                $("#ddlCategory option:selected").text(), $("#ddlStudentType").val(), $("#<%= ddlhostel.ClientID %>").val(),
                $("#ddlRoom").val() || "", $("#<%= ddlroute.ClientID %>").val(), $("#<%= ddlhalts.ClientID %>").val(), show);
        }
    }

    // mobile: the one student's number; null: the checked rows of the class.
    function _sendSMS(mobile) {
        var mobiles = [], rollNos = [], message = $.trim($("#txtMsg").val());
        if (mobile != null) { mobiles.push(mobile); rollNos.push($.trim($("#txtRollNo").val())); }
        else $("#tblStudents tr[name='data']").each(function () {
            if ($(this).find("input:checkbox")[0].checked) { rollNos.push($.trim($(this.cells[2]).text())); mobiles.push($.trim($(this.cells[4]).text())); }
        });
        if (mobiles.length == 0) { alert("Check the students to send to"); return; }
        if (message == "") { alert("Enter the message"); return; }
        Correspondence_parentsms.SendSMS(mobiles, rollNos, message, "P", function (res) {
            if (!_showError(res)) $("#lblMessage").html(res.value == "" ? "SMS sent to " + mobiles.length + " number(s)" : res.value);
        });
    }

    function _onCancelClick() {
        $("#divStudents").html("");
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead"><span id="spnHead" runat="server">SMS To Parents and Students</span></td></tr>
    <tr><td><input type="radio" name="rdoFor" id="rdoOne" checked="checked" />One student <input type="radio" name="rdoFor" id="rdoClass" />A class
        &nbsp;&nbsp; To <input type="radio" name="rdoTo" value="P" checked="checked" />Parents <input type="radio" name="rdoTo" value="S" />Students</td></tr>
    <tr id="trRollNo"><td>Roll No <input type="text" id="txtRollNo" class="txtField" /></td></tr>
    <tr class="classFilter"><td><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></td></tr>
    <tr class="classFilter"><td>Category <span id="divCategory"></span>
        Students <select id="ddlStudentType"><option value="A">All</option><option value="H">Hostellers</option><option value="D">Day scholars</option></select>
        Hostel <asp:DropDownList ID="ddlhostel" runat="server" /> Room <span id="divRooms"></span>
        Route <asp:DropDownList ID="ddlroute" runat="server" /> Halt <asp:DropDownList ID="ddlhalts" runat="server" /></td></tr>
    <tr><td><input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
