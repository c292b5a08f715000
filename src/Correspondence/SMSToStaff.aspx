<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="SMSToStaff.aspx.cs"
    Inherits="Correspondence_SMSToStaff" Theme="Captheme" %>


<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">

    <script language="javascript" type="text/javascript">
    // The header's checkbox (type 'H') checks or clears every row's; a row's (type 'R') leaves the header checked
    // only while every row is.
    function check(chk, type) {
        var gvStaff = document.getElementById('<%=gvStaff.ClientID %>');
        var rows = $(gvStaff).find("input[id*='chkSelect']");
        if (type == 'H') rows.prop("checked", chk.checked);
        else $(gvStaff).find("input[id*='chkAll']").prop("checked", rows.filter(":checked").length == rows.length);
    }

    // A department shows Go (which lists its staff); all staff go straight to the message.
    function _onDeptChange()
        {

            var gvStaff=document.getElementById ('<%=gvStaff.ClientID %>')        
            var txtcontest =  document.getElementById('<%=txtMsg.ClientID%>').value;
            document.getElementById ('<%=divStaff.ClientID %>').style .display ="none";
   if( document.getElementById ('<%=ddlDepartment.ClientID %>').selectedIndex==0)
   {
            document .getElementById ('<%=divMsg.ClientID %>').style .display ="block";
             document .getElementById ('<%=btnGo.ClientID %>').style .display ="none";
    }
    else 
    {
      document .getElementById ('<%=divMsg.ClientID %>').style .display ="none";
      document .getElementById ('<%=btnGo.ClientID %>').style .display ="block";
    }
     

}        
function _onSendClick()
{
    if (document.getElementById('<%=txtMsg.ClientID%>').value.replace(/\s/g, "") == "") {
        alert("Enter text for SMS");
        return false;
    }
    return true;
}
function _onCancelClick()
{
 document .getElementById ('<%=divStaff.ClientID %>').style .display ="none";
return false
}
    </script>

    <div>
        <table>
            <tr>
                <td align="center">
                    <asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Selected="True">Management&nbsp; </asp:ListItem>
                        <asp:ListItem> Principal &nbsp;</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td align="center">
                    <asp:UpdatePanel ID="udpStudentDet" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <table cellpadding="2" cellspacing="0" border="0">
                                <tr>
                                    <td align="right" width="40%">
                                        Select Department
                                    </td>
                                    <td align="left" width="60%">
                                        <div style="float: left">
                                            <asp:DropDownList ID="ddlDepartment" runat="server" onchange="_onDeptChange();">
                                            </asp:DropDownList></div>
                                    <div style="float:left">
                                    <asp:Button ID="btnGo" runat="server" Style="display: none;" Text="Go.." OnClick="btnGo_Click" /></div>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2">
                                    <div id="divStaff" runat="server" class="hidden" style="width:100%;">
                                        <asp:GridView ID="gvStaff" runat="server" Width="80%" DataKeyNames="EmployeeId" AutoGenerateColumns="false"
                                            CssClass="popupTable" GridLines="None"
                                            ApplyStyleSheetSkin="true">
                                            <RowStyle HorizontalAlign="Left" />
                                            <HeaderStyle HorizontalAlign="Left" />
                                            <Columns>
                                                <asp:TemplateField ItemStyle-Width="10%">
                                                    <HeaderTemplate>
                                                        <asp:CheckBox ID="chkAll" runat="server" onclick="check(this,'H');" Text="All" ToolTip='<% Eval("studentId") %>' />
                                                    </HeaderTemplate>
                                                    <ItemTemplate>
                                                        <asp:CheckBox ID="chkSelect" runat="server" onclick="check(this,'R');" />
                                                    </ItemTemplate>
                                                    <ItemStyle Width="10%" />
                                                </asp:TemplateField>
                                                <asp:BoundField DataField="EmployeeCode" HeaderText="Employee Code" ItemStyle-Width="25%" />
                                                <asp:BoundField DataField="EmployeeName" HeaderText="Name" ItemStyle-Width="45%" />
                                                <asp:BoundField DataField="CellPhone" ItemStyle-Width="22%" HeaderText="Mobile No." />
                                            </Columns>
                                        </asp:GridView>
                                    </div>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2">
                                    <div id="divMsg" runat="server" style="display: block">
                                     <br />   Enter text for SMS &nbsp;
                                        <asp:TextBox ID="txtMsg" runat="server" ApplyStyleSheetSkin="true" Width="75%"></asp:TextBox>
                                        &nbsp;
                                        <asp:Button ID="Button1" runat="server" Text="Send" CssClass="buttonStyle" OnClientClick="return _onSendClick();"
                                            OnClick="btnSend_Click" ApplyStyleSheetSkin="true" />
                                                        &nbsp;
                                                        <asp:Button ID="btnCancel" runat="server" Text="Cancel" CssClass="buttonStyle" OnClick="btnCancel_Click"
                                            ApplyStyleSheetSkin="true" /></div>
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <div id="divFailedMobiles" runat="server">
                                    </div>
                                </td>
                            </tr>
                        </table>
                        </ContentTemplate>
                        <Triggers>
                            <asp:AsyncPostBackTrigger ControlID="btnGo" />
                        </Triggers>
                    </asp:UpdatePanel>
                </td>
            </tr>
        </table>
    </div>
</asp:Content>
