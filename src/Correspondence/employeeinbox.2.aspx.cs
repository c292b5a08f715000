using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
using InfoSoftGlobal;

public partial class EmployeeInbox : System.Web.UI.Page
{
}
