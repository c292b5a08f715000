/*
 * Runs an employee inbox: it lists the signed-in employee's messages, shows one message with its
 * recipients, deletes chosen ones, and composes new messages to employees picked by department.
 * The department chooser filled on first load triggers the script's FillEmployees, which uses
 * LoadEmployees for a checkbox list; SendMessages then posts the chosen employee and department
 * ids along with the sender's UserId. The Ajax methods that reach the data layer make a new
 * CAPEmpDAL and return HTML or a status string. The session keys UserCode, UserId and UserName say
 * who is asking.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using NsCAPDAL;

public partial class EmployeeInbox : System.Web.UI.Page
{
    /// <summary>
    /// Both data layer fields are recreated inside each method that uses them, so they hold nothing
    /// between requests.
    /// </summary>
    private CAPEmpDAL objEmp;
    private CAPAdminDAL objAdmin;
    protected DropDownList ddlDepartment;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Registered only on the first load, not on postbacks.
            Ajax.Utility.RegisterTypeForAjax(typeof(EmployeeInbox));
            objAdmin = new CAPAdminDAL();
            ddlDepartment.DataTextField = "DepartmentName";
            ddlDepartment.DataValueField = "DepartmentId";
            // GetDepartments(0) supplies the rows. The placeholder with value "0" is inserted
            // after DataBind because binding replaces the list's items and would drop an item
            // added earlier.
            DataTable objTable = objAdmin.GetDepartments(0);
            ddlDepartment.DataSource = objTable;
            ddlDepartment.DataBind();
            ddlDepartment.Items.Insert(0, new ListItem("-Select Department-", "0"));
            // Choosing a department runs the script's FillEmployees.
            ddlDepartment.Attributes.Add("onchange", "FillEmployees()");
        }
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string GetEmployeeMessages()
    {
        StringBuilder strBuilder = new StringBuilder();
        // The inbox is looked up by UserCode; without it the session-expired text is returned
        // instead.
        if (Session["UserCode"] != null)
        {
            string userCode = Session["UserCode"].ToString();
            objEmp = new CAPEmpDAL();
            DataTable objTable = new DataTable();
            objTable = objEmp.GetEmployeeMessages(userCode);
            int rowCount = objTable.Rows.Count;
            if (rowCount > 0)
            {
                int unreadCount = 0;
                strBuilder.Append("<table width='100%' id='tblMessages' cellpadding='2' cellspacing='0' class='popupTable'>");
                // The first column is hidden and holds MessageId. The checkbox column is index 1,
                // the index passed to OnClickHeaderCheckBox and OnClickRowCheckBox.
                strBuilder.Append("<tr align='left' class='gvHeaderStyle'><td style='display:none'>Id</td><td style='width:6%'>");
                strBuilder.Append("<input type='checkbox' id='chkAll' onclick=\"OnClickHeaderCheckBox('tblMessages',1,this)\" />All</td><td style='width:25%'>Sender</td>");
                strBuilder.Append("<td style='width:25%'>Subject</td><td style='width:25%'>Date</td><td>Status</td></tr>");
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dr = objTable.Rows[i];
                    // Lowercased so that, for example, True becomes "true". It can then be written
                    // straight into the ShowMessageDetails call as a script boolean and compared
                    // with "false" below.
                    string isOpen = dr["IsOpen"].ToString().ToLower();
                    strBuilder.Append("<tr align='left'><td style='display:none'>" + dr["MessageId"].ToString() + "</td><td><input type='checkbox' id='chk" + i.ToString() + "' onclick=\"OnClickRowCheckBox('tblMessages',1)\" /></td><td>" + HttpUtility.HtmlEncode(dr["Sender"].ToString()) + "</td>");
                    strBuilder.Append("<td><span class='spanLink' onclick='ShowMessageDetails(" + dr["MessageId"].ToString() + "," + isOpen + ")'>" + HttpUtility.HtmlEncode(dr["Subject"].ToString()) + "</span></td><td>" + HttpUtility.HtmlEncode(dr["MessageDate"].ToString()) + "</td>");
                    if (isOpen == "false")
                    {
                        strBuilder.Append("<td>Un-Read</td>");
                        unreadCount++;
                    }
                    else
                    {
                        strBuilder.Append("<td>Read</td>");
                    }
                    strBuilder.Append("</tr>");
                }
                strBuilder.Append("</table>");
                // The hidden spnNewMessages span carries the unread count only when at least one
                // message is unread; for example, 3 unread rows give " 3".
                if (unreadCount > 0)
                {
                    strBuilder.Append("<span id='spnNewMessages' style='display:none'> " + unreadCount + "</span>");
                }
            }
            else
            {
                strBuilder.Append("<span class='gvStyle'>There are no messages in your mail box</span>");
            }
        }
        else
        {
            strBuilder.Append("<span class='style24'>Sorry, your session has expired !</span>");
        }
        return strBuilder.ToString();
    }

    [Ajax.AjaxMethod]
    public string LoadEmployees(int DeptId)
    {
        StringBuilder strBuilder = new StringBuilder();
        objEmp = new CAPEmpDAL();
        DataSet dsEmployees = new DataSet();
        dsEmployees = objEmp.GetEmployeesList(DeptId);
        // Only the first table is read. Every employee starts checked, and the OK button's
        // SetEmployees takes the selection.
        int rowCount = dsEmployees.Tables[0].Rows.Count;
        if (rowCount > 0)
        {
            strBuilder.Append("<table id='tblEmployees' width='100%' cellpadding='2' cellspacing='0' ><tr align='left' class='gvHeaderStyle'>");
            strBuilder.Append("<td style='display:none'>Id</td><td><input type='checkbox' id='chkAll' checked='checked' onclick=\"OnClickHeaderCheckBox('tblEmployees',1,this)\"/>All</td>");
            strBuilder.Append("<td >Employee Code</td><td >Employee Name</td></tr>");
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dsEmployees.Tables[0].Rows[i];
                strBuilder.Append("<tr align='left'><td style='display:none'>" + HttpUtility.HtmlEncode(dr["EmployeeId"].ToString()) + "</td><td><input type='checkbox' id='chk" + i.ToString() + "' checked='checked' onclick=\"OnClickRowCheckBox('tblEmployees',1)\"/></td><td>" + HttpUtility.HtmlEncode(dr["EmployeeCode"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()) + "</td></tr>");
            }
            strBuilder.Append("<tr><td colspan='3' align='center'><input type='button' class='buttonStyle' value='OK' onclick='SetEmployees()'/></td></tr></table>");
        }
        else
        {
            strBuilder.Append("<span class='gvStyle'>No employees in selected department</span>");
        }
        return strBuilder.ToString();
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SendMessages(string Subject, string MessageDesc, string EmpIds, string DeptIds)
    {
        string result = "";
        if (HttpContext.Current.Session["UserId"] != null)
        {
            objEmp = new CAPEmpDAL();
            // UserId is parsed as an int. The employee and department ids go to the DAL as the
            // strings the script sent, and its result is returned unchanged.
            result = objEmp.InsertEmployeeMessages(int.Parse(Session["UserId"].ToString()), Subject, MessageDesc, EmpIds, DeptIds);
        }
        else
        {
            result = "Sorry, your session has expired";
        }
        return result;
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string GetMessageDetails(int MessageId, bool IsOpen)
    {
        if (Session["UserId"] == null)
        {
            return "<span class='style24'>Sorry, your session has expired !</span>";
        }
        objEmp = new CAPEmpDAL();
        DataSet dsMessage = new DataSet();
        int userId = Convert.ToInt32(Session["UserId"]);
        // An already opened message uses the overload with false as its third argument; an unread
        // one uses the two-argument overload.
        if (IsOpen)
        {
            dsMessage = objEmp.GetMessageDetails(MessageId, userId, false);
        }
        else
        {
            dsMessage = objEmp.GetMessageDetails(MessageId, userId);
        }
        StringBuilder strBuilder = new StringBuilder();
        // When table 0 is empty nothing is built and an empty string comes back. Table 0's first
        // row is the message and table 1 holds its recipients.
        if (dsMessage.Tables[0].Rows.Count > 0)
        {
            StringBuilder strRecipients = new StringBuilder();
            StringBuilder strTo = new StringBuilder();
            // The To line starts with the reader's session UserName and adds only the first
            // recipient, while the cell's title lists every recipient. For example, recipients A
            // and B give the title "A,B," and the text "UserName, A".
            strTo.Append(HttpUtility.HtmlEncode(Session["UserName"].ToString()));
            if (dsMessage.Tables[1] != null)
            {
                bool isFirstAdded = false;
                foreach (DataRow dr in dsMessage.Tables[1].Rows)
                {
                    strRecipients.Append(HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()) + ",");
                    if (!isFirstAdded)
                    {
                        strTo.Append(", " + HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()));
                        isFirstAdded = true;
                    }
                }
            }
            DataRow drMessage = dsMessage.Tables[0].Rows[0];
            strBuilder.Append("<table width='100%' class='popupTable' cellspacing='0' cellpadding='2'  ><tr class='gvHeaderStyle' ><td colspan='3'></td></tr>");
            strBuilder.Append("<tr><td align='right' style='width:10%'>From</td><td style='width:1%'>:</td><td>" + HttpUtility.HtmlEncode(drMessage["SenderName"].ToString()) + " ( " + HttpUtility.HtmlEncode(drMessage["DepartmentName"].ToString()) + " )</td></tr>");
            strBuilder.Append("<tr><td align='right' valign='top'>To</td><td>:</td><td title='" + strRecipients.ToString() + "'>" + strTo.ToString() + "</td></tr>");
            strBuilder.Append("<tr><td align='right'>Subject</td><td>:</td><td>" + HttpUtility.HtmlEncode(drMessage["Subject"].ToString()) + "</td></tr>");
            strBuilder.Append("<tr><td colspan='2'>&nbsp;</td></tr>");
            strBuilder.Append("<tr><td colspan='2'></td><td>" + HttpUtility.HtmlEncode(drMessage["MessageDesc"].ToString()) + "</td></tr>");
            strBuilder.Append("</table>");
        }
        return strBuilder.ToString();
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string deleteInbox(string MsgIds)
    {
        string result = "";
        objEmp = new CAPEmpDAL();
        // Drops the last character before the ids are passed on; for example, "4,7," becomes
        // "4,7".
        MsgIds = MsgIds.Substring(0, MsgIds.Length - 1);
        if (Session["UserId"] != null)
        {
            int userId = int.Parse(HttpContext.Current.Session["UserId"].ToString());
            // The ids and the UserId go to DeleteEmployeeMessage, whose string is returned.
            result = objEmp.DeleteEmployeeMessage(MsgIds, userId);
        }
        else
        {
            result = "Sorry, your session has expired";
        }
        return result;
    }
}
