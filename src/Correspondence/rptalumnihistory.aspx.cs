/*
 * Builds the alumni history report as an HTML fragment for an AJAX call from page script.
 * ShowHistoryReport passes its filters to GetAlumniHistory and renders one row per result.
 * presentstatus picks the columns: "W" adds company, designation, location, experience and
 * package, and any other code shows course, college and location. A null table yields an error
 * message and an empty one yields a no-data message. The fragment ends with utility buttons whose
 * script clears #divreport, calls ResizeIFrame and resets five _aml variables to -1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;

public partial class Correspondence_rptalumnihistory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the class with the Ajax library on every request so page script can call
        // ShowHistoryReport.
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_rptalumnihistory));
    }

    [Ajax.AjaxMethod()]
    public string ShowHistoryReport(string presentstatus, int courseid, int batch, int branchid, int companyid, int locationid, int highercourseid, int collegeid, double startexperience, double endexperience, double startsalary, double endsalary)
    {
        StringBuilder objSB = new StringBuilder();

        NsCAPDAL.CAPAdminDAL objDAL = new NsCAPDAL.CAPAdminDAL();
        
        // char.Parse needs presentstatus to be exactly one character. A null string throws
        // ArgumentNullException and an empty or longer one throws FormatException, both before any
        // query runs.
        System.Data.DataTable dt = objDAL.GetAlumniHistory(char.Parse(presentstatus), courseid, batch, branchid, companyid, locationid, highercourseid, collegeid, startexperience, endexperience, startsalary, endsalary);

        // A null table from the data layer is reported as an error, which is kept apart from a
        // query that returns no rows.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                objSB.Append("<div id='tblReport' style='background-color:White;width:1000px;overflot-x:scroll'>");
                objSB.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");


                objSB.Append("<tr class='reportHeading2WithBackground'>");
                objSB.Append("<td >Sl.No</td>");
                objSB.Append("<td align='left'>Roll.No</td>");
                objSB.Append("<td align='left'>Name</td>");
                objSB.Append("<td align='left'>Father Name</td>");
                objSB.Append("<td align='center'>Student</br>Mobile</td>");
                objSB.Append("<td align='center'>Parent</br>Mobile</td>");
                objSB.Append("<td align='left'>Student Mail</br>Mobile</td>");
                // The header and each row use the same presentstatus test, so their column counts
                // match. Only "W" is compared, and the test is case-sensitive, so "w" gets the
                // course layout.
                if (presentstatus == "W")
                {
                    objSB.Append("<td align='left'>Company</td>");
                    objSB.Append("<td align='left'>Designation</td>");
                    objSB.Append("<td align='left'>Location</td>");
                    objSB.Append("<td align='center'>Experience</td>");
                    objSB.Append("<td align='center'>Package</td>");
                }
                else
                {
                    objSB.Append("<td align='left'>Course</td>");
                    objSB.Append("<td align='left'>University/College</td>");
                    objSB.Append("<td align='left'>Location</td>");
                }

                objSB.Append("</tr>");

                // i supplies the 1-based serial number in the first column and does not depend on
                // any id in the data.
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    objSB.Append("<tr>");
                    objSB.Append("<td class='cellBorder'>" + i + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["studentname"].ToString()) + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["fathername"].ToString()) + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["mobilenumber"].ToString()) + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["fathermobilenumber"].ToString()) + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["emailid"].ToString()) + "</td>");
                    if (presentstatus == "W")
                    {

                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["companyname"].ToString()) + "</td>");
                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["designation"].ToString()) + "</td>");
                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["locationname"].ToString()) + "</td>");
                        objSB.Append("<td align='center' class='cellBorder'>");
                        if (dr["experience"] != System.DBNull.Value && Convert.ToDouble(dr["experience"]) > 0)
                            objSB.Append(HttpUtility.HtmlEncode(dr["experience"].ToString()));
                        else
                            objSB.Append("&nbsp;");
                        objSB.Append("</td>");
                        objSB.Append("<td align='center' class='cellBorder'>");
                        // Package follows the same rule. For example, 0 or DBNull renders &nbsp;,
                        // while 3.5 renders through ToString under the current culture.
                        if (dr["package"] != System.DBNull.Value && Convert.ToDouble(dr["package"]) > 0)
                            objSB.Append(HttpUtility.HtmlEncode(dr["package"].ToString()));
                        else
                            objSB.Append("&nbsp;");
                        objSB.Append("</td>");
                    }
                    else
                    {
                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["coursename"].ToString()) + "</td>");
                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["collegename"].ToString()) + "</td>");
                        objSB.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["locationname"].ToString()) + "</td>");
                    }
                    objSB.Append("</tr>");
                    i = i + 1;
                }


                objSB.Append("</table>");
                objSB.Append("</div>");
                // The cancel script given to the utility buttons empties #divreport, calls
                // ResizeIFrame and sets _amlcompanyid, _amldesigid, _amllocationid, _amlcourseid
                // and _amlcollegeid back to -1.
                objSB.Append("<br/>" + General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame();_amlcompanyid = -1, _amldesigid = -1, _amllocationid = -1, _amlcourseid = -1, _amlcollegeid = -1"));
            }
            else
                objSB.Append("<span class='style24'>No data found</span>");
        }
        else
            objSB.Append("<span class='style24'>Error while getting data</span>");
        return objSB.ToString();
    }
}
