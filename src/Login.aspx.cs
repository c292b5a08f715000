// Stand-in for the application's sign-in (not part of this module): choose an employee or a student,
// and the session gets the keys that the module's pages read.
using System;
using System.Data;
using System.Web.UI.WebControls;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;
        foreach (DataRow dr in new NsCAPDAL.CAPAdminDAL().GetSignInUsers().Rows)
            ddlUser.Items.Add(new ListItem(dr["UserType"] + ": " + dr["UserCode"] + " - " + dr["UserName"], dr["UserType"] + ":" + dr["UserId"]));
    }

    protected void btnSignIn_Click(object sender, EventArgs e)
    {
        string[] parts = ddlUser.SelectedValue.Split(':');
        foreach (DataRow dr in new NsCAPDAL.CAPAdminDAL().GetSignInUsers().Rows)
        {
            if (dr["UserType"].ToString() != parts[0] || dr["UserId"].ToString() != parts[1])
                continue;
            Session.Clear();
            Session["UserId"] = Convert.ToInt32(dr["UserId"]);
            Session["UserCode"] = dr["UserCode"].ToString();
            Session["UserName"] = dr["UserName"].ToString();
            Session["levelid"] = dr["LevelId"].ToString();
            if (parts[0] == "Employee")
                Session["DepartmentId"] = dr["DepartmentId"];
            Response.Redirect(Request.QueryString["ReturnUrl"] ?? "~/Correspondence/groups.aspx");
        }
    }
}
