<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="examattendancesms.aspx.cs" Inherits="Correspondence_examattendancesms" Title="Untitled Page" %>
<%@ Register Src="CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<title>Send SMS : Internal Marks and Day Attendance</title>
<script src="Scripts/MarksAndAttendanceSMS.js" type="text/javascript"></script>
<uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

     &nbsp;&nbsp;

     

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

     &nbsp;

     &nbsp;

     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;

                <div id="divInternalExams" class="divResultsNRobot">
                </div>
                <div id="divSubjects" class="divResultsNRobot">
                </div>                
                <div id="divMainResults" class="divResultsNRobot"></div>
</asp:Content>
