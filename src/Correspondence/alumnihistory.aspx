<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="alumnihistory.aspx.cs" Inherits="Correspondence_alumnihistory" Title="Alumni History" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    var _serialNo = 0, _lookups = ["Company", "Designation", "Course", "College", "Location"];

    function _onShowClick() {
        $("#divEntry").hide();
        Correspondence_alumnihistory.ShowStudentDetails($.trim($("#txtRollNo").val()), function (res) {
            if (!_showError(res)) $("#divStudent").html(res.value);
        });
    }

    // The form for an entry: each name picked from its list, or typed anew when the list says -New-.
    function _showEntry(serialNo, status, joinDate, values) {
        _serialNo = serialNo;
        $("input[name='rdoStatus'][value='" + status + "']").prop("checked", true);
        $("#txtJoinDate").val(joinDate);
        $.each(_lookups, function (i, lookup) {
            // A name added since the page was opened is not in its list yet: it stands typed instead.
            var ddl = $("#ddl" + lookup).val(values[lookup][0]), listed = values[lookup][0] != 0 && ddl.val() == values[lookup][0];
            if (!listed) ddl.val(0);
            $("#txt" + lookup).val(listed ? "" : values[lookup][1]);
        });
        $("#txtPackage").val(values.Package); $("#txtExperience").val(values.Experience);
        _showStatus();
        $("#divEntry").show();
    }

    function _showStatus() {
        var working = $("input[name='rdoStatus']:checked").val() == "W";
        $(".working").css("display", working ? "" : "none");
        $(".studying").css("display", working ? "none" : "");
    }

    function onNewEntryClick() {
        var values = { Package: "", Experience: "" };
        $.each(_lookups, function (i, lookup) { values[lookup] = [0, ""]; });
        _showEntry(0, "W", "", values);
    }

    function onHistoryEditClick(div, status) {
        var row = $(div).closest("tr")[0], c = row.cells;
        var pick = function (cell) { return [$(cell).attr("title"), $.trim($(cell).text())]; };
        _showEntry($(row).attr("name"), status, $.trim($(c[1]).text()),
            { Company: pick(c[2]), Designation: pick(c[3]), Package: $.trim($(c[4]).text()), Experience: $.trim($(c[5]).text()),
              Course: pick(c[6]), College: pick(c[7]), Location: pick(c[8]) });
    }

    function onHistoryDeleteClick(serialNo) {
        if (!confirm("Remove this entry?")) return;
        Correspondence_alumnihistory.RemoveHistory(serialNo, function (res) { if (_showMessage(res)) _onShowClick(); });
    }

    function _onSaveClick() {
        var status = $("input[name='rdoStatus']:checked").val(), v = {};
        $.each(_lookups, function (i, lookup) {
            var relevant = lookup == "Location" || (status == "W") == (lookup == "Company" || lookup == "Designation");
            v[lookup] = relevant ? [parseInt($("#ddl" + lookup).val()), $.trim($("#txt" + lookup).val())] : [0, ""];
        });
        var working = status == "W";
        Correspondence_alumnihistory.SaveAlumniHistory(_serialNo, $("#tblstudent").attr("name"), status, v.Company[0], v.Company[1],
            v.Designation[0], v.Designation[1], working ? $("#txtExperience").val() || 0 : 0, working ? $("#txtPackage").val() || 0 : 0,
            v.Course[0], v.Course[1], v.College[0], v.College[1], v.Location[0], v.Location[1], $.trim($("#txtJoinDate").val()), function (res) {
                if (_showMessage(res)) _onShowClick();
            });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">Alumni History</td></tr>
    <tr><td>Roll No <input type="text" id="txtRollNo" class="txtField" /> <input type="button" id="btnShow" value="Show" class="cmdButton" onclick="_onShowClick()" /></td></tr>
    <tr><td><div id="divStudent"></div></td></tr>
    <tr><td><div id="divEntry" style="display:none">
        <table>
            <tr><td>Present status</td><td><input type="radio" name="rdoStatus" value="W" onclick="_showStatus()" />Working
                <input type="radio" name="rdoStatus" value="S" onclick="_showStatus()" />Studying</td></tr>
            <tr><td>Join date</td><td><input type="text" id="txtJoinDate" class="txtField" /> (dd/mm/yyyy)</td></tr>
            <tr class="working"><td>Company</td><td><select id="ddlCompany"><option value="0">-New-</option><%= General.AlumniLookupOptions("Company") %></select> <input type="text" id="txtCompany" /></td></tr>
            <tr class="working"><td>Designation</td><td><select id="ddlDesignation"><option value="0">-New-</option><%= General.AlumniLookupOptions("Designation") %></select> <input type="text" id="txtDesignation" /></td></tr>
            <tr class="working"><td>Package (per annum)</td><td><input type="text" id="txtPackage" /> Experience (years) <input type="text" id="txtExperience" /></td></tr>
            <tr class="studying"><td>Course</td><td><select id="ddlCourse"><option value="0">-New-</option><%= General.AlumniLookupOptions("Course") %></select> <input type="text" id="txtCourse" /></td></tr>
            <tr class="studying"><td>College/University</td><td><select id="ddlCollege"><option value="0">-New-</option><%= General.AlumniLookupOptions("College") %></select> <input type="text" id="txtCollege" /></td></tr>
            <tr><td>Location</td><td><select id="ddlLocation"><option value="0">-New-</option><%= General.AlumniLookupOptions("Location") %></select> <input type="text" id="txtLocation" /></td></tr>
            <tr><td></td><td><input type="button" id="btnSave" value="Save" class="cmdButton" onclick="_onSaveClick()" />
                <input type="button" value="Cancel" class="cmdButton" onclick="$('#divEntry').hide()" /></td></tr>
        </table>
    </div></td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
