<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="staffsms.aspx.cs" Inherits="Correspondence_staffsms" Title="SMS To Staff" %>

<%@ Register Assembly="FUA" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <center>
        <span id="spnHead" runat="server"> SMS To Staff</span>
        <asp:DropDownList ID="ddlDept" runat="server">
        </asp:DropDownList>
        <cc1:FileUploaderAJAX ID="FileUploaderAJAX1" runat="server" MaxFiles="3" showDeletedFilesOnPostBack="false" CssClass="submit" />
        <asp:HiddenField ID="hdnTransType" runat="server" />
    </center>
    <div id="divProcess" style="display: none; " >
        <span class="profileSubHead">Please wait while processing...</span></div>
</asp:Content>
