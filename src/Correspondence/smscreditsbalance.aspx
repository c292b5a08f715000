<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="smscreditsbalance.aspx.cs" Inherits="Correspondence_smscreditsbalance" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<table width="100%" class="gvStyle">
<tr><td align="left" class="MainHead">SMS Credits Balance</td></tr>
<tr><td>&nbsp;</td></tr>
<tr><td><span class="profileSubHead" id="spnBalance" runat="server"></span></td></tr>
</table>
</asp:Content>
