<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="groups.aspx.cs" Inherits="Correspondence_groups" Title="SMS Groups" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    var _editId = 0, _editType = 'G';

    function _onBodyLoad() {
        GetPermissions();
        _fillGroups();
    }

    function _fillGroups(selected) {
        Correspondence_groups.FillGroups(_allownew, _allowedit, _allowdelete, function (res) {
            if (_showError(res)) return;
            $("#divGroups").html(res.value);
            if (selected) $("#ddlGroups").val(selected);
            _fillMembers();
        });
    }

    function _fillMembers() {
        var groupId = $("#ddlGroups").val() || 0;
        $("#divNewMember").css("display", groupId != 0 && _allownew ? "block" : "none");
        if (groupId == 0) { $("#divMembers").html(""); return; }
        Correspondence_groups.FillMembers(groupId, _allowedit, _allowdelete, function (res) {
            if (!_showError(res)) $("#divMembers").html(res.value);
        });
    }

    function _onNewClick(type) { _showEdit(type, 0, "", ""); }

    function _onEditClick(type, row, id) {
        if (type == 'G')
            _showEdit('G', $("#ddlGroups").val(), $("#ddlGroups option:selected").text(), "");
        else {
            var cells = document.getElementById("tblMembers").rows[row].cells;
            _showEdit('M', id, $(cells[0]).text(), $(cells[1]).text());
        }
    }

    function _showEdit(type, id, name, mobile) {
        _editType = type; _editId = id;
        $("#spnEditHead").text(type == 'G' ? "Group Name" : "Member Name");
        $("#txtName").val(name);
        $("#txtMobile").val(mobile);
        $("#spnMobile").css("display", type == 'M' ? "inline" : "none");
        $("#divEdit").css("display", "block");
    }

    function _onSaveClick() {
        var name = $.trim($("#txtName").val());
        if (name == "") { alert("Enter the name"); return false; }
        if (_editType == 'G')
            Correspondence_groups.SaveGroup(_editId, name, function (res) {
                if (_showMessage(res)) _fillGroups(_editId);
            });
        else
            Correspondence_groups.SaveMember(_editId, $("#ddlGroups").val(), name, $.trim($("#txtMobile").val()), function (res) {
                if (_showMessage(res)) _fillMembers();
            });
        $("#divEdit").css("display", "none");
        return false;
    }

    function _deleteGroup() {
        if ($("#ddlGroups").val() == 0 || !confirm("Delete the group and its members?")) return;
        Correspondence_groups.DeleteGroup($("#ddlGroups").val(), function (res) {
            if (_showMessage(res)) _fillGroups();
        });
    }

    function _deleteMemeber(id) {
        if (!confirm("Delete this member?")) return;
        Correspondence_groups.DeleteGroup(id, function (res) {
            if (_showMessage(res)) _fillMembers();
        });
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS Groups</td></tr>
    <tr><td><div id="divGroups"></div></td></tr>
    <tr><td><div id="divNewMember" style="display:none"><a href="#" class="spanLink" onclick="_onNewClick('M')">New Member</a></div></td></tr>
    <tr><td><div id="divMembers"></div></td></tr>
    <tr><td>
        <div id="divEdit" style="display:none">
            <span id="spnEditHead" class="label">Group Name</span>
            <input type="text" id="txtName" class="txtField" />
            <span id="spnMobile" class="label" style="display:none">Mobile No. <input type="text" id="txtMobile" class="txtField" maxlength="15" /></span>
            <input type="button" id="btnSave" value="Save" class="cmdButton" onclick="return _onSaveClick();" />
            <input type="button" value="Cancel" class="cmdButton" onclick="$('#divEdit').css('display','none');" />
        </div>
    </td></tr>
    <tr><td><span id="lblMessage" class="errorMsg"></span></td></tr>
</table>
</asp:Content>
