using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;

public partial class EmployeeInbox : System.Web.UI.Page
{
}
