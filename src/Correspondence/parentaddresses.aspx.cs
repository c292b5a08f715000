/*
 * Serves two Ajax calls that render parent mailing addresses for one branch, semester and section
 * as HTML strings. ShowAddresses lists every student with a checkbox and a choice between
 * permanent and correspondence address. The client then passes the checked roll numbers and the
 * chosen type to PrintAddresses, which fetches the same class list again. It lays the selected
 * students out two per row and six rows per table, with a page break between tables. Both methods
 * return a short span instead when the DAL returns null or no rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using System.Text;
using NsCAPDAL;

public partial class Correspondence_parentaddresses : System.Web.UI.Page
{
	/// <summary>
	/// Registers the page for Ajax on every request; on the first load only, it sets _onBodyLoad as
	/// the master body onload when MasterBody exists.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		Utility.RegisterTypeForAjax(typeof(Correspondence_parentaddresses));
		if (!IsPostBack)
		{
			HtmlGenericControl ctl = (HtmlGenericControl)Master.FindControl("MasterBody");
			if (ctl != null)
			{
				ctl.Attributes.Add("onload", "_onBodyLoad()");
			}
		}
	}
	#region Ajax Methods
	[AjaxMethod]
	public string ShowAddresses(int BranchId, int SemesterId, int Section, bool AllowPrint)
	{
		CAPAdminDAL objcapdal = new CAPAdminDAL();
		StringBuilder sb = new StringBuilder();
		DataTable dt = objcapdal.GetParentsAddress(BranchId, SemesterId, Section);
		if (dt != null)
		{
			if (dt.Rows.Count > 0)
			{
				sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
				sb.Append("<tr>");
				// The radType radios start on "P", the same code PrintAddresses checks for the
				// permanent address.
				sb.Append("<td align='right' style='width:40%'><input type='radio' id='radP' name='radType' checked='checked' value='P'>Permanent Address</td>");
				sb.Append("<td align='left'><input type='radio' id='radC' name='radType' value='C'>Correspondence Address</td>");
				sb.Append("</tr>");
				sb.Append("<tr><td valign='top' colspan='2'>");
				sb.Append("<table width='100%' class='popupTable' cellpadding='2' cellspacing='0' id='tblStudents'>");
				sb.Append("<tr class='gvHeaderStyle'>");
				// The header checkbox and each row checkbox call client functions on tblStudents,
				// with column index 1, to keep the selection in step.
				sb.Append("<td style='width:5%'>Sl.No</td><td style='width:5%'><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblStudents',1,this)\"></td>");
				sb.Append("<td style='width:45%' align='left'>Permanent Address</td><td align='left'>Correspondence Address</td></tr>");
				int i = 1;
				string studentname, fathername, prefix;
				foreach (DataRow dr in dt.Rows)
				{
					studentname = HttpUtility.HtmlEncode(dr["StudentName"].ToString());
					fathername = HttpUtility.HtmlEncode(dr["FatherName"].ToString());
					// Gender "F" gives "D/o ", and any other value gives "S/o ".
					prefix = dr["Gender"].ToString() == "F" ? "D/o " : "S/o ";
					// Rows are numbered from 1, and the checkbox ids follow the same number (chk1,
					// chk2, ...), all starting checked.
					sb.Append("<tr><td valign='top'>" + i + "</td><td valign='top'><input type='checkbox' id='chk" + i + "' checked='checked' onclick=\"OnClickRowCheckBox('tblStudents',1)\"/></td>");
					sb.Append("<td align='left'>" + studentname + "(" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + ")");
					if (fathername != "")
					{
						sb.Append("<br/>" + prefix + fathername);
					}
					// Encoding runs before the line-break replacement, so only the inserted br
					// tags reach the page as markup.
					sb.Append("<br/>" + HttpUtility.HtmlEncode(dr["PermanentAddress"].ToString()).Replace("\r\n", "<br/>") + "</td>");
					sb.Append("<td align='left' valign='top'>" + studentname + "(" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + ")");
					if (fathername != "")
					{
						sb.Append("<br/>" + prefix + fathername);
					}
					sb.Append("<br/>" + HttpUtility.HtmlEncode(dr["CorrespondenceAddress"].ToString()).Replace("\r\n", "</br>") + "</td>");
					sb.Append("</tr>");
					i++;
				}
				sb.Append("</table>");
				sb.Append("</td></tr>");
				sb.Append("<tr>");
				// Print is rendered disabled when AllowPrint is false; Cancel only clears
				// divStudents on the client.
				sb.Append("<td align='right'><input type='button' value='Print' class='buttonStyle' onclick='_onPrintClick()' " + (AllowPrint ? "" : "disabled='disabled'") + "></td>");
				sb.Append("<td align='left'><input type='button' value='Cancel' class='buttonStyle' onclick=\"$('#divStudents').html('');ResizeIFrame();\"></td>");
				sb.Append("</tr>");
				sb.Append("</table>");
			}
			else {
				sb.Append("<span class='style24'>No students</span>");
			}
		}
		else {
			sb.Append("<span class='style24'>Database error..</span>");			
		}
		return sb.ToString();
	}

	[AjaxMethod]
	public string PrintAddresses(int branchid, int semesterid, int section,string[] arrrollno,string addresstype)
	{
		CAPAdminDAL objcapdal = new CAPAdminDAL();
		StringBuilder sb = new StringBuilder();
		DataTable dt = objcapdal.GetParentsAddress(branchid, semesterid, section);
		if (dt != null)
		{
			if (dt.Rows.Count > 0)
			{
				sb.Append("<div id='tblReport' style='background-color:White'>");
				int i = 0, j = 1;
				// Each pass places two students: the body advances i once for the right-hand cell,
				// and the loop advances it again.
				for (; i < arrrollno.Length; i++)
				{
					// Single quotes in the roll number are doubled to fit the DataTable.Select
					// filter syntax. [0] requires the roll number to be in this class list, or it
					// throws.
					DataRow dr = dt.Select("RollNo='" + arrrollno[i].Replace("'", "''") + "'")[0];
					string studentname = HttpUtility.HtmlEncode(dr["StudentName"].ToString());
					string fathername = HttpUtility.HtmlEncode(dr["FatherName"].ToString());
					string prefix = dr["Gender"].ToString() == "F" ? "D/o " : "S/o ";
					// The first table opens only on the first pass; later tables are opened after
					// page breaks.
					if (i == 0)
					{
						sb.Append("<table width='100%' cellpadding='2' cellspacing='0' class='reportData2'>");
					}
					sb.Append("<tr>");
					sb.Append("<td align='left'>" + studentname+"(");
					sb.Append(HttpUtility.HtmlEncode(dr["rollno"].ToString())+")");
					if (fathername != "")
					{
						sb.Append("<br/>" + prefix + fathername);
					}
					sb.Append("<br/>" + (addresstype == "P" ? HttpUtility.HtmlEncode(dr["PermanentAddress"].ToString()).Replace("\r\n", "<br/>") : HttpUtility.HtmlEncode(dr["CorrespondenceAddress"].ToString()).Replace("\r\n", "</br>")) + "</td>");
					i++;
					if (i < arrrollno.Length)
					{
						dr = dt.Select("RollNo='" + arrrollno[i].Replace("'", "''") + "'")[0];
						studentname = HttpUtility.HtmlEncode(dr["StudentName"].ToString());
						fathername = HttpUtility.HtmlEncode(dr["FatherName"].ToString());
						prefix = dr["Gender"].ToString() == "F" ? "D/o " : "S/o ";
						sb.Append("<td align='left' valign='top'>" + studentname+"(");
						sb.Append(HttpUtility.HtmlEncode(dr["rollno"].ToString())+")");
						if (fathername != "")
						{
							sb.Append("<br/>" + prefix + fathername);
						}
						sb.Append("<br/>" + (addresstype == "P" ? HttpUtility.HtmlEncode(dr["PermanentAddress"].ToString()).Replace("\r\n", "<br/>") : HttpUtility.HtmlEncode(dr["CorrespondenceAddress"].ToString()).Replace("\r\n", "</br>")) + "</td>");
					}
					else {
						// With an odd count, the last row gets an empty right-hand cell.
						sb.Append("<td>&nbsp;</td>");
					}
					sb.Append("</tr>");
					sb.Append("<tr><td colspan='2'>&nbsp;</td></tr>");
					// j counts rows in the current table, each followed by a spacer row. At 6
					// rows, or once the last roll number is placed, the table closes, and a page
					// break and new table follow only if more roll numbers remain. With 14 roll
					// numbers, the sixth pass ends at i=11, which is below 13, so a break follows;
					// the seventh pass ends at i=13 and closes without one.
					if (j == 6 || i >= arrrollno.Length - 1)
					{
						sb.Append("</table>");
						if (i < arrrollno.Length - 1)
						{
							sb.Append("<div style='page-break-after:always'>&nbsp;</div>");
							sb.Append("<table width='100%' cellpadding='2' cellspacing='0' class='reportData2' >");
						}
						j = 1;
					}
					else
					{
						j++;
					}
				}
				// An empty roll number array skips the loop and returns only the empty wrapper
				// div.
				sb.Append("</div>");
			}
			else {
				sb.Append("<span class='style24'>No students</span>");
			}
		}
		else
		{
			sb.Append("<span class='style24'>Database error..</span>");
		}
		return sb.ToString();
	}
	#endregion
}
