<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="MailToStudents.aspx.cs" Inherits="Correspondence_MailToStudents" Title="Untitled Page" %>
<%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<%@ Register Assembly="FUA" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="server">
    <uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
    <cc1:FileUploaderAJAX ID="FileUploaderAJAX1" runat="server" MaxFiles="3" showDeletedFilesOnPostBack="false" CssClass="submit" />
</asp:Content>
