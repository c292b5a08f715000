/*
 * Produces the sent-SMS count report and a per-sender detail table as HTML fragments for AJAX
 * calls. ShowSMSCount converts both dates with General.DateConversion and fetches counts for
 * report mode "D" or "E". It renders one row per sender, each with a link to the page's
 * showSMSDetails script, followed by a Total row. SentDetails takes the same mode and dates plus a
 * sender id and lists the individual messages. Both methods assign a fresh CAPAdminDAL to the
 * shared objdal field on each call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;

public partial class Correspondence_rptsentcount : System.Web.UI.Page
{
    /// <summary>
    /// Each method reassigns this before use, so no data-layer state is kept between calls.
    /// </summary>
    NsCAPDAL.CAPAdminDAL objdal;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Correspondence_rptsentcount));
    }

    [Ajax.AjaxMethod()]
    public string ShowSMSCount(string reportby, string fromdate, string todate)
    {
        StringBuilder objSB = new StringBuilder();
        
        objdal = new NsCAPDAL.CAPAdminDAL();

        // Dates arrive as strings and are converted by General.DateConversion before they reach
        // the data layer.
        fromdate = General.DateConversion(fromdate);
        todate = General.DateConversion(todate);

        // char.Parse requires reportby to be exactly one character; otherwise it throws before the
        // query runs.
        System.Data.DataTable dt = objdal.GetSMSSentCount(char.Parse(reportby), fromdate, todate);

        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                objSB.Append("<div id='tblReport' style='background-color:White'>");
                objSB.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                // Any reportby other than "D" gets the employee-wise title, but the Employee
                // column and the deptname cell are added only for "E".
                objSB.Append("<tr><td align='center'>" + General.ReportHead("SMS SENT COUNT BY " + (reportby == "D" ? "DEPARTMENT WISE" : "EMPLOYEE WISE")) + "</td></tr>");
                objSB.Append("<tr><td valign='top' align='center'>");
                objSB.Append("<table width='75%' cellpadding='2' cellspacing='0'>");
                objSB.Append("<tr class='reportHeading2WithBackground'>");
                objSB.Append("<td class='headcellBorder'>Sl.No</td>");

                // For "E" the header is Sl.No, Employee, Department, Count. For "D" it is Sl.No,
                // Department, Count, and the sendername cell fills the Department column.
                if (reportby == "E")
                    objSB.Append("<td class='headcellBorder' align='left'>Employee</td>");
                
                objSB.Append("<td class='headcellBorder' align='left'>Department</td>");
                objSB.Append("<td class='headcellBorder' align='center'>Count</td>");

                objSB.Append("</tr>");
                
                int i = 1;
                int totcount = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    objSB.Append("<tr>");
                    objSB.Append("<td class='cellBorder'>" + i + "</td>");
                    objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["sendername"].ToString()) + "</td>");

                    if (reportby == "E")
                        objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["deptname"].ToString()) + "</td>");

                    // The sender name is JavaScript-string-encoded for its quoted argument, then
                    // attribute-encoded because the call sits inside a double-quoted onclick.
                    // senderid is written as a bare argument, and the visible count is
                    // HTML-encoded.
                    objSB.Append("<td align='right' class='cellBorder'><span class='spanLink' onclick=\"showSMSDetails(" + dr["senderid"].ToString() + ",'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["sendername"].ToString())) + "')\"><u>" + HttpUtility.HtmlEncode(dr["smscount"].ToString()) + "</u></span></td>");
                    objSB.Append("</tr>");

                    // Running total of smscount: for example, rows of 12 and 30 give a Total of
                    // 42.
                    totcount = totcount + Convert.ToInt32(dr["smscount"]);
                    i = i + 1;
                }
                objSB.Append("<tr>");
                // The Total label spans every column before Count: 2 for "D" (Sl.No, Department)
                // and 3 otherwise (Sl.No, Employee, Department).
                objSB.Append("<td colspan='" + (reportby == "D" ? "2" : "3") + "' class='cellBorder' align='right'><b>Total</b></td><td align='right' class='cellBorder'><b>" + totcount + "</b></td></tr>");
                objSB.Append("</tr>");
                
                objSB.Append("</table>");

                objSB.Append("</td></tr>");
                objSB.Append("</table>");
                objSB.Append("</div>");
                objSB.Append("</br>" + General.AppendUtilityButtons(true, "onCancelClick()"));
            }
            else
                objSB.Append("<span class='style24'>No data found</span>");
        }
        else
            objSB.Append("<span class='style24'>Error while getting data</span>");

        return objSB.ToString();
    }

    [Ajax.AjaxMethod()]
    public string SentDetails(string reportby, string fromdate,string todate,int senderid)
    {
        StringBuilder objSB = new StringBuilder();

        fromdate = General.DateConversion(fromdate);
        todate = General.DateConversion(todate);

        objdal = new NsCAPDAL.CAPAdminDAL();

        // Unlike ShowSMSCount, an empty table still renders the header row with no data rows. Only
        // a null table produces the error message.
        System.Data.DataTable dt = objdal.GetSMSSentDetails(char.Parse(reportby), fromdate, todate, senderid);
        if (dt != null)
        {
            objSB.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tbldetails'>");
            objSB.Append("<tr class='reportHeading2WithBackground'>");
            objSB.Append("<td class='headcellBorder'>Sl.No</td>");
             objSB.Append("<td class='headcellBorder' align='left'>Code</td>");
            objSB.Append("<td class='headcellBorder' align='left'>Mobile.No</td>");
            objSB.Append("<td class='headcellBorder' align='left'>Message</td>");
            objSB.Append("<td class='headcellBorder' align='center'>Date</td>");
            objSB.Append("<td class='headcellBorder' align='left'>Status</td>");

            objSB.Append("</tr>");

            // i gives each message row a 1-based serial number, so the first row shows 1.
            int i = 1;

            foreach (DataRow dr in dt.Rows)
            {
                objSB.Append("<tr>");
                objSB.Append("<td class='cellBorder'>" + i + "</td>");
                objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["code"].ToString()) + "</td>");
                objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["mobileno"].ToString()) + "</td>");
                objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["sendingmessage"].ToString()) + "</td>");
                objSB.Append("<td class='cellBorder' align='center'>" + HttpUtility.HtmlEncode(dr["sentdate"].ToString()) + "</td>");
                objSB.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["sentstatus"].ToString()) + "</td>");
                objSB.Append("</tr>");

                i = i + 1;
            }

            objSB.Append("</table>");

        }
        else
            objSB.Append("<span class='style24'>Error while getting data</span>");
        return objSB.ToString();
    }

}
