using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NsCAPDAL;
using System.Data.SqlClient;

public partial class Correspondence_parentscorrespondence : System.Web.UI.Page
{
    
}
