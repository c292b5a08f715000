<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="marksnattendance.aspx.cs" Inherits="Correspondence_marksnattendance" Title="Untitled Page" %>

<%@ Register Src="CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <title>Send SMS : Internal Marks and Day Attendance</title>
    <script src="Scripts/MarksAndAttendanceSMS.js" type="text/javascript"></script>
    <script type="text/javascript">
        var ddlYearId = '<%= ddlYear.ClientID %>';
    </script>

    <uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    &nbsp;&nbsp;&nbsp;
    <asp:DropDownList ID="ddlYear" runat="server">
    </asp:DropDownList>
    &nbsp;
    <div id="divInternalExams" class="divResultsNRobot"></div>
    <div id="divSubjects" class="divResultsNRobot"></div>
    <div id="divInternalMarks" class="divResultsNRobot"></div>
</asp:Content>
