<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true"
    CodeBehind="rptsmslog.aspx.cs" EnableSessionState="True" Inherits="Correspondence_rptsmslog"
    Title="Untitled Page"  %>
    <%@ Register Src="~/WUCCourseBranch.ascx" TagName="WUCCourseBranch" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript">
    var _divreport;

    function _onBodyLoad() {
        _divreport = document.getElementById("_divreport");
        $("input[name='Type']").click(function () { $("#toDate1").css("display", $("#rdoRange").prop("checked") ? "block" : "none"); });
        $("#ddlStudentsStaff").change(_showFilters);
        _showFilters();
    }

    // Students are chosen by course, branch and semester, staff by department.
    function _showFilters() {
        var of = $("#ddlStudentsStaff").val();
        $("#ddlCourse").closest("td").css("display", of == "Students" ? "" : "none");
        $("#trDept").css("display", of == "Staff" ? "" : "none");
    }

    // The ids and names of a chooser's chosen option, or of all its options when it says -All-.
    function _chosen(ddl) {
        var options = $(ddl).val() != 0 ? $(ddl).find("option:selected") : $(ddl).find("option:gt(0)");
        return { ids: options.map(function () { return parseInt(this.value); }).get(), names: options.map(function () { return $(this).text(); }).get() };
    }

    function ValidateForm() {
        var sendDate = $.trim($("#txtSendDate").val());
        var toDate = $("#rdoRange").prop("checked") ? $.trim($("#txtToDate").val()) : sendDate;
        var code = $.trim($("#txtCode").val()), of = $("#ddlStudentsStaff").val();
        $("#lblError").html("");
        if (sendDate == "" || toDate == "") { $("#lblError").html("Enter the date (dd/mm/yyyy)"); return false; }
        var show = function (res) { if (!_showError(res)) _divreport.innerHTML = res.value; };
        if (of == "All") {
            if (code != "") Correspondence_rptsmslog.ShowStudentSMSLog(sendDate, code, toDate, show);
            else Correspondence_rptsmslog.ShowAllSMSLog(sendDate, toDate, show);
        } else if (of == "Students") {
            if (code != "") Correspondence_rptsmslog.ShowStudentLogReport(sendDate, code, toDate, show);
            else if ($("#ddlCourse").val() == 0) { $("#lblError").html("Select the course or enter a roll number"); return false; }
            else {
                var branches = _chosen("#ddlBranch"), semesters = _chosen("#ddlSemester");
                Correspondence_rptsmslog.ShowStudentsLogReport(sendDate, $("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(),
                    branches.ids, semesters.ids, branches.names, semesters.names, toDate, show);
            }
        } else {
            if (code != "") Correspondence_rptsmslog.ShowEmployeeLogReport(sendDate, code, toDate, show);
            else {
                var depts = _chosen("#<%= ddlDept.ClientID %>");
                Correspondence_rptsmslog.ShowEmployeesLogReport(sendDate, $("#<%= ddlDept.ClientID %>").val(), depts.ids, depts.names, toDate, show);
            }
        }
        return false;
    }

    function onCancelClick() {
        _divreport.innerHTML = "";
    }
</script>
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
