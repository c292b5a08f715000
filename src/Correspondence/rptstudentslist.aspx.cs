/*
 * Builds HTML fragments for a student-list report page, which the browser fetches through Ajax
 * methods registered on every page load. FillFields returns a fixed four-group picker of
 * checkboxes whose values are data column names: personal, academic, parent and address details,
 * plus a Report button. FillStudentsData receives the chosen headings and column names as two
 * parallel arrays. It loads the students for a course, batch, branch and section, and renders one
 * row per student with a serial number followed by the selected columns. Neither method keeps
 * state between calls, so selections reach the report only through its arguments.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using Ajax;
using System.Text;

public partial class Correspondence_rptstudentslist : System.Web.UI.Page
{
    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering the page type on each request, postback or not, makes the Ajax library emit
        // the client proxies for the methods marked with AjaxMethod below, so the browser can call
        // them.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_rptstudentslist));
    }

    #endregion Page Events
    #region Ajax
    
    #region FillFields
    /// <summary>
    /// Returns markup only and reads nothing from the database, so the set of offered columns is
    /// fixed here. Each checkbox value is used by FillStudentsData as a column name on the rows
    /// from GetStudentsList, and indexing a DataRow with a name it lacks throws.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string FillFields()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<table width='100%' cellpadding='2' cellspacing='1' class='popupTable'>");
        //Head
        sb.Append("<tr class='gvHeaderStyle'>");
        sb.Append("<td align='center'>Personal Details</td>");
        sb.Append("<td align='center'>Academic Details</td>");
        sb.Append("<td align='center'>Parents Details</td>");
        sb.Append("<td align='center'>Address Details</td>");
        sb.Append("</tr>");
        sb.Append("<tr>");
        //Personal Fields
        sb.Append("<td valign='top'  class='lightred_1'>");
        // The fixed 450px scrolling box keeps a long list from stretching the popup, and the four
        // groups share that height.
        sb.Append("<div style='height:450px;overflow-y:scroll'>");
        sb.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tbl_ped' >");
        // The first row of each group is a select-all box with value 0. It passes its own table id
        // to OnClickHeaderCheckBox, so only that group is toggled.
        sb.Append("<tr><td><input type='checkbox' value='0' onclick=\"OnClickHeaderCheckBox('tbl_ped',0,this,null) \"/></td><td align='left' class='profileSubHead'>All</td></tr>");
        // A width set on the first data cell sizes the whole checkbox column of the group.
        sb.Append("<tr><td style='width:5%'><input type='checkbox' value='rollno'/></td><td align='left'>Roll.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='studentname'/></td><td align='left'>Student Name</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='branch'/></td><td align='left'>Branch</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='semester'/></td><td align='left'>Semester</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='admissionno'/></td><td align='left'>Admission.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='gender'/></td><td align='left'>Gender</td></tr>");
        // Value and label differ here: the caste column is shown as Category. The label is what
        // the user sees; the value is what the report reads.
        sb.Append("<tr><td ><input type='checkbox' value='caste'/></td><td align='left'>Category</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='nationality'/></td><td align='left'>Nationality</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='religion'/></td><td align='left'>Religion</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='dob'/></td><td align='left'>Date Of Birth</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='doa'/></td><td align='left'>Date Of Joining</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='mobilenumber'/></td><td align='left'>Mobile.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='emailid'/></td><td align='left'>E-mail</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='entrancetype'/></td><td align='left'>Entrance Type</td></tr>");
        // Mixed casing in values such as EAMCETRank is tolerated because DataRow column lookup by
        // name is case-insensitive.
        sb.Append("<tr><td ><input type='checkbox' value='EAMCETRank'/></td><td align='left'>Rank</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='seattype'/></td><td align='left'>Seat Type</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='scholarship'/></td><td align='left'>Scholarship</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='identificationmarks'/></td><td align='left'>ID Marks</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='mothertongue'/></td><td align='left'>Mother Toungue</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='adharcardno'/></td><td align='left'>Aadharcard.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='RationCardNo'/></td><td align='left'>Ration Card.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='passportno'/></td><td align='left'>Passport.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='BankACNo'/></td><td align='left'>Bank A/C.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='bloodgroup'/></td><td align='left'>Blood Group</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='laststudiedinstitute'/></td><td align='left'>Last Studied Institute</td></tr>");
        sb.Append("</table>");
        sb.Append("</div>");
        sb.Append("</td>");
        //Academic Fields
        sb.Append("<td valign='top' class='lightorange_1'>");
        sb.Append("<div style='height:450px;overflow-y:scroll'>");
        sb.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tbl_acd' >");
        sb.Append("<tr><td><input type='checkbox' value='0' onclick=\"OnClickHeaderCheckBox('tbl_acd',0,this,null) \"/></td><td align='left' class='profileSubHead'>All</td></tr>");

        // SSC fields map to t-prefixed columns, Inter to i, Diploma to D and Degree to G, matching
        // the row names FillStudentsData reads.
        sb.Append("<tr><td style='width:5%'><input type='checkbox' value='tboard'/></td><td align='left'>SSC Board</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tinstitution'/></td><td align='left'>SSC Institute</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tboard'/></td><td align='left'>SSC board</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='thtno'/></td><td align='left'>SSC HT.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tyop'/></td><td align='left'>SSC Year<br/>of pass</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='ttotalmarks'/></td><td align='left'>SSC Max.Marks</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tobtained'/></td><td align='left'>SSC Obtained</td></tr>");
        // percentage1 and percentage2 are read straight from the row. The Diploma and Degree
        // percentages are instead computed in FillStudentsData.
        sb.Append("<tr><td ><input type='checkbox' value='percentage1'></td><td align='left'>SSC %</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tgradepoints'></td><td align='left'>SSC Grade</br>Points</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='tgradeletter'/></td><td align='left'>SSC Grade</br>Letter</td></tr>");

        sb.Append("<tr><td ><input type='checkbox' value='IInstitution'/></td><td align='left'>Inter Institute</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='iboard'/></td><td align='left'>Inter Board</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='ihtno'/></td><td align='left'>Inter HT.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='iyop'/></td><td align='left'>Inter Year</br>of pass</br></td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='itotalmarks'/></td><td align='left'>Inter Max.Marks</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='iobtained'/></td><td align='left'>Inter Obtained</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='percentage2'/></td><td align='left'>Inter %</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='igradepoints'></td><td align='left'>Inter Grade</br>Points</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='igradeletter'/></td><td align='left'>Inter Grade</br>Letter</td></tr>");

        sb.Append("<tr><td ><input type='checkbox' value='DInstitution'/></td><td align='left'>Diploma Institute</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='DBoard'/></td><td align='left'>Diploma Board</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='DHTNo'/></td><td align='left'>Diploma HT.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='DYOP'/></td><td align='left'>Diploma Year</br>of pass</br></td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='DTotalMarks'/></td><td align='left'>Diploma Max.Marks</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='DObtained'/></td><td align='left'>Diploma Obtained</td></tr>");
        // dippercent is not read as a stored column. FillStudentsData derives it from DTotalMarks
        // and DObtained, so those two must exist in the data even when not ticked.
        sb.Append("<tr><td ><input type='checkbox' value='dippercent'/></td><td align='left'>Diploma %</td></tr>");

        sb.Append("<tr><td ><input type='checkbox' value='GInstitution'/></td><td align='left'>Degree Institute</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='GBoard'/></td><td align='left'>Degree Board</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='GHtno'/></td><td align='left'>Degree HT.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='GYOP'/></td><td align='left'>Degree Year</br>of pass</br></td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='GTotalMarks'/></td><td align='left'>Degree Max.Marks</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='GObtained'/></td><td align='left'>Degree Obtained</td></tr>");
        // degreepercent is computed the same way from GTotalMarks and GObtained.
        sb.Append("<tr><td ><input type='checkbox' value='degreepercent'/></td><td align='left'>Degree %</td></tr>");
        sb.Append("</table>");
        sb.Append("</div>");
        sb.Append("</td>");
        //ParentsFields
        sb.Append("<td valign='top' class='lightgreen_1'>");
        sb.Append("<div style='height:450px;overflow-y:scroll'>");
        sb.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tbl_pad' >");
        sb.Append("<tr><td><input type='checkbox' value='0' onclick=\"OnClickHeaderCheckBox('tbl_pad',0,this,null) \"/></td><td align='left' class='profileSubHead'>All</td></tr>");
        sb.Append("<tr><td style='width:5%'><input type='checkbox' value='fathername'/></td><td align='left'>Father Name</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='fatheroccupation'/></td><td align='left'>Father Occupation</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='annualincome'/></td><td align='left'>Income</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='fathermobilenumber'/></td><td align='left'>Father Mobile.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='fatherlandlinenumber'/></td><td align='left'>Land Line</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='fatheremailid'/></td><td align='left'>Father E-mail</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='fatheraadharno'/></td><td align='left'>Father Aadhar.No</td></tr>");

        sb.Append("<tr><td ><input type='checkbox' value='mothername'/></td><td align='left'>Mother Name</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='motheroccupation'></td><td align='left'>Mother Occupation</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='mothermobilenumber'></td><td align='left'>Mother Mobile</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='motheremailid'/></td><td align='left'>Mother E-mail</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='motheraadharno'/></td><td align='left'>Mother Aadhar.No</td></tr>");
        sb.Append("</table>");
        sb.Append("</div>");
        sb.Append("</td>");
        //AddressFields
        sb.Append("<td valign='top' class='lightpurple_1'>");
        sb.Append("<div style='height:450px;overflow-y:scroll'>");
        sb.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tbl_add'>");
        sb.Append("<tr><td><input type='checkbox' value='0' onclick=\"OnClickHeaderCheckBox('tbl_add',0,this,null) \"/></td><td align='left' class='profileSubHead'>All</td></tr>");
        sb.Append("<tr><td style='width:5%'><input type='checkbox' value='padoorno'/></td><td align='left'>Door.No</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='pastreet'/></td><td align='left'>Street</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='pvillage'/></td><td align='left'>Village</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='pmandal'/></td><td align='left'>Mandal</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='pdistrict'/></td><td align='left'>District</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='pstate'/></td><td align='left'>State</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='papin'></td><td align='left'>PIN Code</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='permanentaddress'></td><td align='left'>Permanent Address</td></tr>");
        sb.Append("<tr><td ><input type='checkbox' value='correspondenceaddress'/></td><td align='left'>Correspondence Address</td></tr>");
        sb.Append("</table>");
        sb.Append("</div>");
        sb.Append("</td>");
        //Button
        sb.Append("</tr>");
        // The Report button runs the client-side onStudentsListShowClick. The colspan of 4 spans
        // the four groups above.
        sb.Append("<tr><td colspan='4' align='center'><input type='button' value='Report' class='buttonStyle' onclick='onStudentsListShowClick()'/></td></tr>");
        sb.Append("</table>");
        return sb.ToString();
    }
    #endregion FillFields
    #region FillStudentsData
    /// <summary>
    /// Headers come from arrcolumhead and cells from arrcolumnname, matched by index, so both
    /// arrays must have the same length and order for cells to sit under the right heading. The
    /// result is either the report with utility buttons, a no-data message, or an error message
    /// when the data layer returns null.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string FillStudentsData( int courseid, int batch, int branchid, int sectionid,string[] arrcolumhead,string[] arrcolumnname)
    {
        StringBuilder sb = new StringBuilder();
        CAPAdminDAL _adminDAL = new CAPAdminDAL();
        // The argument order differs from this method's signature: batch goes first and courseid
        // third.
        DataTable dt = _adminDAL.GetStudentsList(batch, branchid, courseid, sectionid,true);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                sb.Append("<div id='tblReport' style='background-color:White;overflow-x:scroll'>");
                sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr><td align='center'>" + General.ReportHead("STUDENTS LIST") + "</td></tr>");
                sb.Append("<tr><td valign='top'>");
                sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground'>");
                // Sl.No is an extra leading column that is not in either array, so each row has
                // one more cell than arrcolumnname has entries.
                sb.Append("<td class='headcellBorder'>Sl.No</td>");
               
                for (int j = 0; j < arrcolumhead.Length; j++)
                    sb.Append("<td class='headcellBorder'>" + arrcolumhead[j] + "</td>");
                
                sb.Append("</tr>");
                // The serial number counts from 1 in the DataTable's row order, independent of any
                // id in the data.
                int i = 1;
                foreach (DataRow _row in dt.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td class='cellBorder'>" + i + "</td>");
                    for (int j = 0; j < arrcolumnname.Length; j++)
                    {
                    sb.Append("<td class='cellBorder'>");
                            // Three names get special handling. Every other selected name is read
                            // straight from the row and HTML-encoded, and a DBNull value renders
                            // as an empty string.
                            if (arrcolumnname[j] != "scholarship" && arrcolumnname[j] != "dippercent" && arrcolumnname[j] != "degreepercent" )
                                sb.Append(HttpUtility.HtmlEncode(_row[arrcolumnname[j]].ToString()));
                            else if (arrcolumnname[j] == "scholarship")
                                sb.Append((Convert.ToBoolean(_row[arrcolumnname[j]]) == true) ? "Yes" : "No");
                            else
                            {
                                // Both start at zero, so a missing total leaves Maxmarks at 0. The
                                // cell then stays empty instead of dividing by zero.
                                double Maxmarks = 0, Obtainedmarks = 0;
                                if (arrcolumnname[j] == "dippercent")
                                {
                                    if (_row["DTotalMarks"] != DBNull.Value)
                                        Maxmarks = Convert.ToDouble(_row["DTotalMarks"]);

                                    if (_row["DObtained"] != DBNull.Value)
                                        Obtainedmarks = Convert.ToDouble(_row["DObtained"]);
                                }
                                else if (arrcolumnname[j] == "degreepercent")
                                {
                                    if (_row["GTotalMarks"] != DBNull.Value)
                                        Maxmarks = Convert.ToDouble(_row["GTotalMarks"]);

                                    if (_row["GObtained"] != DBNull.Value)
                                        Obtainedmarks = Convert.ToDouble(_row["GObtained"]);
                                }
                                // For example, 540 obtained out of 720 gives 540/720*100 = 75,
                                // written as 75.00. The custom format has no required digit before
                                // the point, so 0.5 prints as .50.
                                if (Maxmarks > 0)
                                    sb.Append(((Obtainedmarks / Maxmarks) * 100).ToString("#.00"));
                            }
                            // Every cell is closed, even an empty one, so each row keeps the same
                            // column count as the header row.
                            sb.Append("</td>");
                        
                    }
                    sb.Append("</tr>");
                    i = i + 1;
                }
                sb.Append("</table>");
                sb.Append("</td></tr>");
                sb.Append("</table>");
                sb.Append("</div><br/>");
                // Utility buttons follow the report. The script string passed in clears the
                // #divreport element and calls ResizeIFrame.
                sb.Append(General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame();"));

            }
            else
                sb.Append("<span class='style24'>No data found</span>");
        }
        else sb.Append("<span class='style24'>Error while getting data</span>");

        // Every branch appends something, so the caller always receives a non-empty fragment.
        return sb.ToString();
    }
    #endregion FillStudentsData
    #endregion Ajax
}
