<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="SMSToParents.aspx.cs" Inherits="Correspondence_SMSToParents" Title="SMS To Parents" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript">
    function _onBodyLoad() {
        $("#<%= btnGo.ClientID %>").attr("onclick", $("#<%= rblType.ClientID %> input:checked").val() == "S" ? "return _onGoClick();" : null);
    }

    function _onGoClick() {
        if ($.trim($("#<%= txtRollNo.ClientID %>").val()) == "") { alert("Enter the roll number"); return false; }
        return true;
    }

    function Raiserror(message) {
        alert(message);
    }
</script>
<table width="100%" class="gvStyle">
    <tr><td align="left" class="MainHead">SMS To Parents (GSM modem)</td></tr>
    <tr><td><asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblType_SelectedIndexChanged">
        <asp:ListItem Value="S" Selected="True">Student</asp:ListItem>
        <asp:ListItem Value="B">Class</asp:ListItem>
    </asp:RadioButtonList></td></tr>
    <tr id="trStudent" runat="server"><td>
        <asp:UpdatePanel ID="udpRoll" runat="server"><ContentTemplate>Roll No <input type="text" id="txtRollNo" runat="server" class="txtField" /></ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr id="trBatch" runat="server" class="hidden"><td>
        <asp:UpdatePanel ID="udpBatch" runat="server"><ContentTemplate><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr id="trGo" runat="server"><td>
        <asp:UpdatePanel ID="udpGo" runat="server"><ContentTemplate>
            <asp:Button ID="btnGo" runat="server" Text="Go" CssClass="cmdButton" OnClick="btnGo_Click" />
            <asp:Label ID="lblError" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr><td>
        <asp:UpdatePanel ID="udpStudentDet" runat="server"><ContentTemplate>
            <div id="divStudent" runat="server" class="hidden">
                <asp:GridView ID="gvStudents" runat="server" AutoGenerateColumns="false" CssClass="popupTable" Width="80%">
                    <Columns>
                        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" Checked="true" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="RollNo" HeaderText="Roll No" />
                        <asp:BoundField DataField="StudentName" HeaderText="Name" />
                        <asp:BoundField DataField="MobileNumber" HeaderText="Parent's Mobile No." />
                    </Columns>
                </asp:GridView>
            </div>
            <div id="divStudentDet" runat="server" class="hidden">
                <table>
                    <tr><td>Name</td><td><asp:Label ID="lblName" runat="server" /></td><td>Branch</td><td><asp:Label ID="lblBranch" runat="server" /></td></tr>
                    <tr><td>Semester</td><td><asp:Label ID="lblSemester" runat="server" /></td><td>Section</td><td><asp:Label ID="lblSection" runat="server" /></td></tr>
                    <tr><td>Parent's Mobile No.</td><td><asp:Label ID="lblMobile" runat="server" /></td></tr>
                </table>
            </div>
            <div id="divMsg" runat="server" class="hidden">
                Message <asp:TextBox ID="txtMsg" runat="server" Width="60%" />
                <asp:Button ID="btnSend" runat="server" Text="Send" CssClass="cmdButton" OnClick="btnSend_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" CssClass="cmdButton" OnClick="btnCancel_Click" />
            </div>
            <div id="divFailedMobiles" runat="server"></div>
        </ContentTemplate></asp:UpdatePanel>
    </td></tr>
</table>
</asp:Content>
