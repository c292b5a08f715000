<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="parentscorrespondence.aspx.cs" Inherits="Correspondence_parentscorrespondence" Title="Letters To Parents" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
        $("input[name='rdoFor']").click(function () {
            var one = $("#rdoOne").prop("checked");
            $("#trRollNo").css("display", one ? "" : "none");
            $("#trClass").css("display", one ? "none" : "");
            $("#divStudents").html("");
        });
    }

    function _onShowClick() {
        var show = function (res) { if (!_showError(res)) $("#divStudents").html(res.value); };
        if ($("#rdoOne").prop("checked"))
            Correspondence_parentscorrespondence.FillStudent($.trim($("#txtRollNo").val()), show);
        else
            Correspondence_parentscorrespondence.FillStudents(_getCourseId(), _getBranchId(), _getSemesterId(), _getSectionId(), show);
    }

    function _showPreviousLetters(img) {
        $("#divDetails").toggle();
    }

    function _onUpdateClick(sno, serialNo, studentId) {
        Correspondence_parentscorrespondence.UpdateParentResponse(serialNo, studentId, $("#txtResponse" + sno).val(), $("#txtRemarks" + sno).val(), _showMessage);
    }

    // The letters to print come back for the students chosen (ids ending in a comma each), and are saved.
    function _onSendClick() {
        var ids = "";
        if ($("#rdoOne").prop("checked")) {
            if ($("#spnRollNo").length) ids = $.trim($("#spnRollNo").text()) + ",";
        } else $("#tblStudent tr:gt(0)").each(function () {
            if ($(this).find("input:checkbox")[0].checked) ids += $.trim(this.cells[0].innerHTML) + ",";
        });
        if (ids == "") { alert("Choose the students"); return; }
        if ($.trim($("#txtSubject").val()) == "") { alert("Enter the subject"); return; }
        Correspondence_parentscorrespondence.SaveCorrespondence(0, $("input[name='rdoMode']:checked").val(), $("#txtSubject").val(),
            $("<div>").text($("#txtBody").val()).html().replace(/\n/g, "<br/>"), ids, $("#txtRefNo").val(),
            $("#<%= hdnCollege.ClientID %>").val(), $("#<%= hdnAddress.ClientID %>").val(), function (res) {
                if (_showError(res)) return;
                $("#tblReport").html(res.value);
                $("#lblMessage").html("Saved");
                if ($("input[name='rdoMode']:checked").val() == "L") PrintReport();
            });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Letters and E-mails To Parents</td></tr>
    <tr><td><input type="radio" name="rdoFor" id="rdoOne" checked="checked" />One student <input type="radio" name="rdoFor" id="rdoClass" />A class</td></tr>
    <tr id="trRollNo"><td>Roll No <input type="text" id="txtRollNo" class="txtField" /></td></tr>
    <tr id="trClass" style="display:none"><td><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></td></tr>
    <tr><td><input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudents"></div></td></tr>
    <tr><td><input type="radio" name="rdoMode" value="L" checked="checked" />Letter <input type="radio" name="rdoMode" value="E" />E-mail
        &nbsp; Ref.No <input type="text" id="txtRefNo" class="txtField" /></td></tr>
    <tr><td>Subject <input type="text" id="txtSubject" class="txtField" style="width:60%" /></td></tr>
    <tr><td><textarea id="txtBody" rows="6" style="width:70%"></textarea></td></tr>
    <tr><td><input type="button" id="btnSend" value="Send" class="cmdButton" onclick="_onSendClick()" /> <span id="lblMessage" class="errorMsg"></span></td></tr>
    <tr><td><div id="tblReport"></div></td></tr>
</table>
<asp:HiddenField ID="hdnCollege" runat="server" />
<asp:HiddenField ID="hdnAddress" runat="server" />
<asp:HiddenField ID="hdnDate" runat="server" />
</asp:Content>
