/*
 * Lists the students of a course, branch and semester who owe fees, for SMS reminders.
 * ShowFeesDues gets two tables from GetFeeRemainders: fee balances per student, year and revenue
 * name, and the students themselves. For each student it builds a due summary from the current
 * year's heads plus one total for earlier years. The HTML table it returns has every row
 * pre-checked and ends with buttons that call the page script.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using System.Text;


public partial class Correspondence_feesduesms : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Correspondence_feesduesms));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }

    [AjaxMethod]
    public string ShowFeesDues(int courseid, int branchId, int semesterId, bool excludeScholars, string revenueids)
    {
        StringBuilder strbuilder = new StringBuilder();
        CAPAdminDAL objdal = new CAPAdminDAL();
        DataSet ds = objdal.GetFeeRemainders(courseid, branchId, semesterId,excludeScholars, revenueids);

        // Anything other than exactly two tables, or a table with no students, returns an empty
        // string.
        if (ds != null && ds.Tables.Count == 2)
        {
            DataTable dtdesc = ds.Tables[0];
            DataTable dtstudents = ds.Tables[1];

            if(dtstudents.Rows.Count > 0)
            {
                strbuilder.Append("<table width='98%' class='popupTable' cellspacing='0' id='tblDues'>");
                strbuilder.Append("<tr align='left' class='gvHeaderStyle'><td>Sl.No</td><td><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblDues',1,this)\"/></td>");
                strbuilder.Append("<td>Roll.No</td><td>Name</td><td>Parent.No</td><td>Dues</td></tr>");

                int rowindex = 1;
                foreach (DataRow studentrow in dtstudents.Rows)
                {
                    int studentid = Convert.ToInt32(studentrow["StudentId"]);
                    // YearId goes through Convert.ToByte, so a value above 255 throws
                    // OverflowException.
                    int yearid = Convert.ToByte(studentrow["YearId"]);
                    
                    DataRow[] drstu = dtdesc.Select("StudentId=" + studentid);
                    bool scholarship =Convert.ToBoolean(studentrow["Scholarship"]);

                    //show the student -> this student having due atleast one year
                    bool hasDues = false;
                    // A student with no balance rows at all is skipped before any summary is
                    // built.
                    if (drstu.Length > 0)
                    {
                        StringBuilder sbduedetails = new StringBuilder();
                        //year due details
                        DataRow[] drrevdetails = dtdesc.Select("StudentId=" + studentid + " And YearId=" + yearid +" and balanceamount>0");
                        bool bfirstrecord = true;
                        double balanceamount = 0d;
                        if (drrevdetails.Length > 0)
                        {
                            foreach (DataRow drre in drrevdetails)
                            {
                                hasDues = true;
                                balanceamount = Convert.ToDouble(drre["BalanceAmount"]);
                                if (bfirstrecord)
                                {
                                    sbduedetails.Append(drre["RevenueName"].ToString() + "-" + balanceamount);
                                    bfirstrecord = false;
                                }
                                else
                                {
                                    sbduedetails.Append(", " + drre["RevenueName"].ToString() + "-" + balanceamount);
                                }
                            }
                        }
                        //previous year due details
                        object objprevdue = null;
                        // Earlier years are summed into one figure, so a year 3 student owing 2000
                        // in year 1 and 500 in year 2 gets "Previous Due-2500"; Compute returns
                        // DBNull when no rows match, which adds nothing.
                        string strquery = "StudentId=" + studentid + " And YearId<>" + yearid + " and yearid<" + yearid + " and balanceamount>0 ";
                        objprevdue = dtdesc.Compute("Sum(BalanceAmount)", strquery);
                        if (objprevdue != null && objprevdue != DBNull.Value)
                        {
                            hasDues = true;
                            balanceamount = Convert.ToDouble(objprevdue);
                            // bfirstrecord is still true only when no current-year head was
                            // written, and that decides whether a comma is needed.
                            if (bfirstrecord)
                            {
                                sbduedetails.Append("Previous Due-" + balanceamount);
                            }
                            else
                            {
                                sbduedetails.Append(", Previous Due-" + balanceamount);
                            }
                        }


                        string sParent = "";
                        // The father's number wins whenever it is not null, even if empty; only a
                        // null father number falls back to the mother's.
                        if (studentrow["FatherMobileNumber"] != DBNull.Value)
                            sParent = studentrow["FatherMobileNumber"].ToString();
                        else if (studentrow["MotherMobileNumber"] != DBNull.Value)
                            sParent = studentrow["MotherMobileNumber"].ToString();
                        // A row appears only when at least one due was found, and rowindex
                        // advances only then, so Sl.No stays consecutive.
                        if (hasDues)
                        {
                            strbuilder.Append("<tr align='left' valign='top'><td>" + rowindex + "</td>");
                            strbuilder.Append("<td><input type='checkbox' checked='checked' onclick=\"OnClickRowCheckBox('tblDues',1,null)\"/></td>");
                            strbuilder.Append("<td>" + HttpUtility.HtmlEncode(studentrow["RollNo"].ToString()) + "</td>");
                            strbuilder.Append("<td>" + HttpUtility.HtmlEncode(studentrow["StudentName"].ToString()) + "</td>");
                            strbuilder.Append("<td>" + HttpUtility.HtmlEncode(sParent) + "</td>");
                            strbuilder.Append("<td>" + HttpUtility.HtmlEncode(sbduedetails.ToString()) + "</td>");
                            strbuilder.Append("</tr>");
                            rowindex++;
                        }
                    }
                }

                // The closing tag and buttons are added even when no student had dues, which
                // leaves a header-only table.
                strbuilder.Append("</table>");
                strbuilder.Append("<br/><input type='button' value='Send SMS' class='buttonStyle' onclick='_onSendClick()'/>&nbsp;");
                strbuilder.Append("<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancelClick()'/>");

            }

        }
        
        return strbuilder.ToString();
    }
}
