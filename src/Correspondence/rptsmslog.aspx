<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true"
    CodeBehind="rptsmslog.aspx.cs" EnableSessionState="True" Inherits="Correspondence_rptsmslog"
    Title="Untitled Page"  %>
    <%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
     <table width="98%" cellpadding="2" cellspacing="0"  border="0">
        <tr>
            <td class="pageHeader">
                <img src="../Images/arrow.gif" />S M S &nbsp;&nbsp;L o g  R e p o r t</td>
            <td colspan="2" NAME="retHome" ID="retHome">
            <a class="LinkBold" href="sms.aspx?SM=1"><img src="../Images/back.jpg" border="none"/></a>
            </td>
        </tr>
        <tr>
        <td class="style2" colspan="4"><img src="../Images/loop.gif" alt=""/></td>
        </tr>
        <tr>
            <td colspan="3" align="right">
                <table cellpadding="0" cellspacing="0" border="0" width="100%">
                <tr>
                        <td class="label" width="10%">
                            Students/Staff</td>
                        <td width="16%">
                         <select id="ddlStudentsStaff" class="cmbField" style="width:100%">
                        <option selected="selected" value="Students"> Students</option>
                        <option value="All">All</option>
                        <option value="Staff">Staff</option>
             </select>
                  
                    </td>
                    <td class="label" width="10%">
                           <input type="radio" id="rdoNormal" name="Type" value="rdoNormal" checked="checked" />Individual&nbsp;&nbsp;<input type="radio" id="rdoRange" 
                               name="Type" value="rdoRange" />Range
                    </td>
                    <td class="label" width="20%">
                            From Date:
                                </td>
                        <td width="15%">
                              <input type="text" id="txtSendDate" class="txtField" style="width:90px" />
                                 <img id="imgBtnCalendar" alt="" src="../Image/Calendar_scheduleHS.png" />
                        </td>
                        <td width="20%">
                            <div id="toDate1" style="display: none;">
                                To Date:
                                <input type="text" id="txtToDate" class="txtField" style="width:90px" />
                                <img id="imgBtnCalendar1" alt="" src="../Image/Calendar_scheduleHS.png" />
                            </div>
                        </td>
                        <td width="1%">
                        </td>
                        <td class="label" align="right">
                            Code
                                </td>
                        <td width="12%">
                              <input type="text" id="txtCode" class="txtField" style="width:90px" />
                        </td>
                        <td align="right">
                             <input type="button" id="btnSubmit" value="  Submit" class="cmdButton" style="width:60px" onclick="return ValidateForm();" />
                        </td>
                </tr>
              </table>
            </td>
        </tr>
        <tr>
            <td colspan="4">
                <table width="100%" border="0">
                    <tr>
                        <td style="width:1px">
                        
                        </td>
                        <td>
                            <uc1:WUCCourseBranch ID="WUCCourseBranch1" runat="server" />
                </td>
            </tr>
            <tr id="trDept" style="display:none">
                <td colspan="2"></td>
                <td align="left"><asp:DropDownList ID="ddlDept" runat="server">
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
            </td>
            <td></td>
        </tr>
        <tr>
        <td colspan="4">
            <div id="_divreport" style="background-color: White">
            </div>
        </td>
        </tr>
        <tr>
        <td class="style2" colspan="4"><img src="../Images/loop.gif" alt=""/></td>
        </tr>
        <tr>
        <td colspan="4" align="center">
            <span id="lblError" class="errorMsg"></span>
        </td>
     </tr>
  </table>
              <input type="hidden" id="hdBranch" />     
              <input type="hidden" id="hdSemester" />     
              <input type="hidden" id="hdBranchId" />     
              <input type="hidden" id="hdSemesterId" />     
  </asp:Content>
