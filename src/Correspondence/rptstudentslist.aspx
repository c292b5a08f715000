<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptstudentslist.aspx.cs" Inherits="Correspondence_rptstudentslist" Title="Untitled Page" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <title>List:Reports</title>
    <script language="javascript" type="text/javascript" src="Scripts/General.js"></script>

    <script language="javascript" type="text/javascript" src="Scripts/XmlHttp.js"></script>

    <script language="javascript" type="text/javascript" src="Scripts/rptstudentslist.js"></script>

    <table width="100%" cellpadding="2" cellspacing="0">
        <tr>
            <td align="left" class="MainHead">Print/Export Student List </td>
        </tr>
        <tr>
            <td style="height: 20px" align="left" valign="middle" class="TblRwNrmlLlGrey">
                <span style="font-size: small">
                <table width="100%" cellpadding="0" cellspacing="0">
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkDefaultConditions" /></td><td width="67px">Default :</td>
                        <td nowrap="nowrap"><label for="chkDefaultConditions">&nbsp;Show registered students only</label></td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkCourse" />
                            </td>
                        <td>
                            Course :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkCourse">Include Course</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkBranch" />
                            </td>
                        <td>
                            Branch :</td>
                        <td nowrap="nowrap">
                            <label for="chkBranch" id="lblBranch">&nbsp;Include Branch</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkSemester" />
                        </td>
                        <td>
                            Semester :</td>
                        <td nowrap="nowrap">
                            <label for="chkSemester" id="lblSemester">&nbsp;Include Semester</label>
                        </td>

                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkSection" />
                        </td>
                        <td>
                            Section :</td>
                        <td nowrap="nowrap">
                            <label for="chkSection" id="lblSection">&nbsp;Include Section</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkBatch" />
                        </td>
                        <td>
                            Batch :</td>
                        <td nowrap="nowrap">
                            <label for="chkBatch" id="lblBatch">&nbsp;Include Batch</label>
                        </td>

                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                             <input type="checkbox" id="chkRollNo" /></td>
                        <td>
                            Roll No :</td>
                        <td nowrap="nowrap"><label for="chkRollNo">Include Roll No</label></td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkName" />
                            </td>
                        <td>
                            Name :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkName">Include Name</label>
                        </td>
                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkAdmittedName" />
                            </td>
                        <td>
                            Name as per Admission:
                        </td>
                        <td nowrap="nowrap"  align="left">
                            <label for="chkAdmittedName">Include Name as per Admission</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkMotherName" />
                            </td>
                        <td>
                           Mother :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkMotherName">Include Mother Name</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkMotherNameAsPerSSC" />
                            </td>
                        <td>
                             Mother :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkMotherNameAsPerSSC">Include Mother Name as per SSC Book</label>
                            
                        </td>
                        
                    </tr>
                    
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkFatherName" />
                            </td>
                        <td>
                           Father :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkFatherName">Include Father Name</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkFatherNameAsPerSSC" />
                            </td>
                        <td>
                             Father :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkFatherNameAsPerSSC">Include Father Name as per SSC Book</label>
                            
                        </td>
                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkFatherQualification" />
                        </td>
                        <td>
                            Father Qualification :
                        </td>
                        <td nowrap="nowrap"  align="left">
                            <label for="chkFatherQualification">Include Father Qualification</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkFatherOccupation" />
                            </td>
                        <td>
                             Father Occupation :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkFatherOccupation">Include Father Occupation</label>
                            
                        </td>
                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkDob" />
                            </td>

                        <td>
                            Date of Birth :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkDob">Include Date of Birth</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkGender" />
                            </td>
                        <td>
                            Gender :
                        </td>
                        <td nowrap="nowrap"  align="left">
                            <label for="chkGender">Include Gender</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkCast" />
                        </td>
                        <td>
                            Cast :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkCast">Include Cast</label>
                        </td>

                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkCastCategory" />
                        </td>
                        <td>
                            Cast Category :
                        </td>
                        <td nowrap="nowrap"  align="left">
                            <label for="chkCastCategory">Include Cast Category</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkReservationCategory" />
                            </td>
                        <td>
                             Reservation :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkReservationCategory">Include Reservation</label>
                            
                        </td>
                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkMobileNumbers" />
                            </td>
                        <td>
                             Mobile Numbers :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkMobileNumbers">Include Mobile Numbers</label>
                            
                        </td>
                        
                    </tr>
                    
                    
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkMailingAddress" />
                            </td>
                        <td>
                            Address :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkMailingAddress">Include Address</label>
                        </td>
                        
                    </tr>
                    
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkSscDetails" />
                            </td>
                        <td>
                            SSC Board :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkSscDetails">Include SSC Board</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkSscHallTicketNumber" />
                            </td>
                        <td>
                            SSC Hall Ticket Number :</td>
                        <td nowrap="nowrap">
                            <label for="chkSscHallTicketNumber">Include SSC Hall Ticket Number</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkSscYearOfPassing" />
                            </td>
                        <td>
                            SSC Year of Passing :</td>
                        <td nowrap="nowrap">
                            <label for="chkSscYearOfPassing">Include SSC Year of Passing</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkSscPercentage" />
                            </td>
                        <td>
                            SSC % :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkSscPercentage">Include SSC Percentage</label>
                        </td>
                        
                    </tr>
                    
                    
                    
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkLegalEntry" />
                            </td>
                        <td>
                            Legal Entry :</td>
                        <td nowrap="nowrap">
                            <label for="chkLegalEntry">Include Legal Entry</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkLegalEntryHallTicketNumber" />
                            </td>
                        <td>
                            LE Hall Ticket Number :</td>
                        <td nowrap="nowrap">
                            <label for="chkLegalEntryHallTicketNumber">Include Legal Entry Hall Ticket Number</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                            <input type="checkbox" id="chkLegalEntryYearOfPassing" />
                        </td>
                        <td>
                            LE Year of Passing :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkLegalEntryYearOfPassing">Include Legal Entry Year of Passing</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkLegalEntryPercentage" />
                            </td>
                        <td>
                            LE % :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkLegalEntryPercentage">Include Legal Entry %</label>
                        </td>
                        
                    </tr>
                    
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkFirstGraduate" />
                            </td>
                        <td>
                            First Graduate :
                        </td>
                        <td nowrap="nowrap"  align="left">
                            <label for="chkFirstGraduate">Include First Graduate</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkOfficialEmail" />
                            </td>
                        <td>
                            Official E-Mail :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkOfficialEmail">Include Official E-Mail</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                <input type="checkbox" id="chkPersonalEmail" />
                            </td>
                        <td>
                            Personal E-Mail :
                        </td>
                        <td nowrap="nowrap">
                            <label for="chkPersonalEmail">Include Personal E-Mail</label>
                        </td>
                        
                    </tr>
                    <tr align="left">
                        <td width="4px">
                                </td>
                        <td ></td>
                        <td nowrap="nowrap">
                            <input type="button" id="Button1" onclick="return btnGenReport_onclick('yes')" value="Generate Report" class="buttonStyle" />
                            <input type="button" id="Button2" onclick="return btnGenReport_onclick('no')" value="Generate Report (No ToolTip)" class="buttonStyle" />
                        </td>
                        
                    </tr>
                    
                    <tr align="left" bgcolor="#2253b0">
                        <td align="left" colspan="3" style="height: 2px">
                        </td>
                        
                    </tr>
                </table>
                
                    </span>
                </table>
                
     <br /> <span id="spnResult"></span>
    <table width="100%" cellpadding="2" cellspacing="0">
        <tr><td align="left"><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
            Batch <select id="ddlBatch"><option value="0">-All-</option><% for (int y = General.ConvertUTCTimeToIndianTime().Year; y > General.ConvertUTCTimeToIndianTime().Year - 8; y--) { %><option><%= y %></option><% } %></select></td></tr>
        <tr><td><div id="divFields"></div></td></tr>
        <tr><td><div id="divreport"></div></td></tr>
    </table>
                    
</asp:Content>
