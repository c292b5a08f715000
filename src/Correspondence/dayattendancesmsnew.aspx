<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="dayattendancesmsnew.aspx.cs" Inherits="Correspondence_dayattendancesmsnew" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script language="javascript" type="text/javascript">
// <!CDATA[

function Button1_onclick() 
{
alert('Data saved');
}

// ]]>
</script>

    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
        &nbsp;</p>
      
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
      &nbsp;  Day Attendance SMS Sent To All Parents Through SMS Gateway</p>  
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
     &nbsp;   Date :<input name="TextBox1" type="text" /></p>
   
    <p style="font-weight: bold; font-size: large; font-family: 'Times New Roman', Times, serif">
      &nbsp;  <input id="Button1" type="button" value="Send SMS" onclick="return Button1_onclick()" 
            style="font-size: medium; font-style: italic; font-variant: small-caps" /> 
    </p>
</asp:Content>
