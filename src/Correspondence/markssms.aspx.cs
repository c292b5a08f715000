/*
 * Builds a marks SMS for one roll number and sends it to the parent mobile stored for that
 * student. It can be started from a postback button or from two Ajax methods. Every path looks the
 * number up with CAPAdminDAL.GetParentMobileByRollno and treats 0 as no number. The text comes
 * from GenerateMarksSMSText, which reads one row of per-subject results and formats it by a format
 * code. Each send calls SMSHelper.SendSMS and then SaveSMSSent; the button handler and
 * SendMarksSMS also call SaveSeedSMS with the roll number, and exceptions from that block become a
 * message for the page or the Ajax caller.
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
using GSMCommunication;
using NsCAPDAL;
public partial class Correspondence_markssms : System.Web.UI.Page
{
	/// <summary>
	/// Registers the page for Ajax on every request so client script can call the AjaxMethod
	/// members. On the first load only, it hooks _onBodyLoad onto the master page body, and skips
	/// this when the master has no MasterBody control.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{Utility.RegisterTypeForAjax(typeof(Correspondence_markssms));
		if (!IsPostBack)
		{
			HtmlGenericControl ctl = (HtmlGenericControl)Master.FindControl("MasterBody");
			if (ctl != null)
			{
				ctl.Attributes.Add("onload", "_onBodyLoad()");
			}
		}
	}
	protected void btnSendResult_Click(object sender, EventArgs e)
	{
		string rollno=txtRollNumber.Text;
		string format=ddlMarksSMSFormat.SelectedValue;
		// The text is generated before the mobile lookup and outside the try below, so an
		// exception from GenerateMarksSMSText escapes this handler and the progress script is not
		// registered.
		string msg = GenerateMarksSMSText(rollno,format);
		CAPAdminDAL objCapAdmin = new CAPAdminDAL();
		long parentmobile = objCapAdmin.GetParentMobileByRollno(rollno);
		
		// A result of 0 from GetParentMobileByRollno means no stored number, and that case goes to
		// the else branch.
		if (parentmobile != default(Int64))
        {
           
            try
            {
                // Sending comes first, so a failure in SendSMS skips both records below.
                SMSHelper.SendSMS(parentmobile, msg);
                SMSHelper.SaveSMSSent(parentmobile, msg);
                // Convert.ToInt64 needs a numeric roll number; a FormatException here comes after
                // the message was sent and recorded in SaveSMSSent, and it lands in the catch.
                SMSHelper.SaveSeedSMS(Convert.ToInt64(txtRollNumber.Text),parentmobile,msg);

                // Hides the client progress overlay, shows the report div and resizes the iframe.
                // The catch and else branches register the same script under the same key and
                // re-enable the button, so each of the three outcomes closes the overlay.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "HideProgress", "$ModalProgress.hide();$get('divEmbeddedReport').style.display='block';ResizeIFrame();", true);
                btnSend.Enabled = true;
                // SMSNonRecievedMessages returns a fixed success span.
                divReport.InnerHtml=SMSNonRecievedMessages(parentmobile,msg);
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "ResizeIFrame","ResizeIFrame();", true);
            }
            catch (Exception ex)
            { 
                // The exception text is HTML-encoded before it goes into the report div.
                divReport.InnerHtml = "<span class='style24'>" + HttpUtility.HtmlEncode(ex.Message) + "</span>";
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "HideProgress", "$ModalProgress.hide();$get('divEmbeddedReport').style.display='block';ResizeIFrame();", true);
                btnSend.Enabled = true;
            }    
        }
        else
        {
		divReport.InnerHtml= "<span class='style24'>Not a valid parent mobile number..</span>";
		ScriptManager.RegisterStartupScript(Page, this.GetType(), "HideProgress", "$ModalProgress.hide();$get('divEmbeddedReport').style.display='block';ResizeIFrame();", true);
		btnSend.Enabled = true;
        }
	}
	private string SMSNonRecievedMessages(long parentNo, string message)
    {
		return "<span class='style24'>Marks SMS successfully sent..</span>";
    }
	/// <summary>
	/// Ajax entry that returns the not-found text, "Sent" or the exception message from sending. It
	/// does not call SaveSeedSMS, and it logs each successful send under the "Auto" tag.
	/// </summary>
	[AjaxMethod]
	public string GenerateMarksSMS(string rollno, string format)
	{		
		string reply  = "Done";
		CAPAdminDAL objCapAdmin = new CAPAdminDAL();
		long parentmobile = objCapAdmin.GetParentMobileByRollno(rollno);
		if (parentmobile == default(Int64))
            reply = "No mobile number found for father/mother in the database";
        else
        {
		string msg = GenerateMarksSMSText(rollno,format);
		   try
		   {
			SMSHelper.SendSMS(parentmobile, msg);
			SMSHelper.SaveSMSSent(parentmobile, msg);
			LogHelper.LogMessage("Auto", "Marks SMS sent to " + parentmobile + " after storing a record");
			reply = "Sent";
		   }
		   catch (Exception ex)
		   {	
			reply = ex.Message;
		   }
        }
		return reply;
	}
	/// <summary>
	/// Reads the result row for the roll number and returns the SMS text. Format "D" gives a fixed
	/// text, "M" fills template 1 from the DAL, and any other code returns an empty string.
	/// </summary>
	private string GenerateMarksSMSText(string rollno,string format)
	{
		CAPAdminDAL objCapAdmin = new CAPAdminDAL();
		DataRow dr = objCapAdmin.FetchSubjectWiseSpecialGradeValues(rollno);
		string msg = "";
		
        string maxpart;
		string heldin=dr["HeldIn"].ToString();
		StringBuilder sbmarks=new StringBuilder();
		string[] subjects ={ dr["Subject1"].ToString(), dr["Subject2"].ToString(), dr["Subject3"].ToString(), dr["Subject4"].ToString(), dr["Subject5"].ToString(), dr["Subject6"].ToString(), dr["Subject7"].ToString(), dr["Subject8"].ToString(), dr["Subject9"].ToString(), dr["Subject10"].ToString() };
		string[] branchsubjects = { dr["BranchSubject1"].ToString(), dr["BranchSubject2"].ToString(), dr["BranchSubject3"].ToString(), dr["BranchSubject4"].ToString(), dr["BranchSubject5"].ToString(), dr["BranchSubject6"].ToString() };
										  string[] totalmarks ={ dr["Total1"].ToString(), dr["Total2"].ToString(), dr["Total3"].ToString(), dr["Total4"].ToString(), dr["Total5"].ToString(), dr["Total6"].ToString(), dr["Total7"].ToString(), dr["Total8"].ToString(), dr["Total9"].ToString(), dr["Total10"].ToString() };										 
										  string[] internals ={ dr["Internal1"].ToString(), dr["Internal2"].ToString(), dr["Internal3"].ToString(), dr["Internal4"].ToString(), dr["Internal5"].ToString(), dr["Internal6"].ToString(), dr["Internal7"].ToString(), dr["Internal8"].ToString(), dr["Internal9"].ToString(), dr["Internal10"].ToString() };
										  string[] externals ={ dr["External1"].ToString(), dr["External2"].ToString(), dr["External3"].ToString(), dr["External4"].ToString(), dr["External5"].ToString(), dr["External6"].ToString(), dr["External7"].ToString(), dr["External8"].ToString(), dr["External9"].ToString(), dr["External10"].ToString() };
										  string[] finals ={ dr["Final1"].ToString(), dr["Final2"].ToString(), dr["Final3"].ToString(), dr["Final4"].ToString(), dr["Final5"].ToString(), dr["Final6"].ToString(), dr["Final7"].ToString(), dr["Final8"].ToString(), dr["Final9"].ToString(), dr["Final10"].ToString() };
										  string[] creditpoints ={ dr["CreditPoints1"].ToString(), dr["CreditPoints2"].ToString(), dr["CreditPoints3"].ToString(), dr["CreditPoints4"].ToString(), dr["CreditPoints5"].ToString(), dr["CreditPoints6"].ToString(), dr["CreditPoints7"].ToString(), dr["CreditPoints8"].ToString(), dr["CreditPoints9"].ToString(), dr["CreditPoints10"].ToString() };
										  string[] specialgrptotals ={ dr["SpecialGrpTotal1"].ToString(), dr["SpecialGrpTotal2"].ToString(), dr["SpecialGrpTotal3"].ToString(), dr["SpecialGrpTotal4"].ToString(), dr["SpecialGrpTotal5"].ToString(), dr["SpecialGrpTotal6"].ToString(), dr["SpecialGrpTotal7"].ToString(), dr["SpecialGrpTotal8"].ToString(), dr["SpecialGrpTotal9"].ToString(), dr["SpecialGrpTotal10"].ToString() };
										  string[] grades ={ dr["Grade1"].ToString(), dr["Grade2"].ToString(), dr["Grade3"].ToString(), dr["Grade4"].ToString(), dr["Grade5"].ToString(), dr["Grade6"].ToString(), dr["Grade7"].ToString(), dr["Grade8"].ToString(), dr["Grade9"].ToString(), dr["Grade10"].ToString() };
									
										  // Each non-empty subject flagged "Y" in BranchSubject
										  // adds one "name-value," entry, in slot order.
										  for (int i = 0; i < subjects.Length; i++)
                                          {
                                              if (subjects[i] != "")
                                              {
                                                  if (branchsubjects[i] == "Y")
                                                  {
                                                      // The checks run in order, so "AB" in either the
                                                      // final or the external wins. The entry is "--" only
                                                      // when both are empty and "MP" only when both are
                                                      // "MP". Every other case uses the special group
                                                      // total: for example, Final "45" and SpecialGrpTotal
                                                      // "72" for subject "MAT" append "MAT-72,".
                                                      if (finals[i] == "AB" || externals[i] == "AB")
                                                      {
                                                          sbmarks.Append(subjects[i] + "-AB,");
                                                      }
                                                      else if ((finals[i] == "" && externals[i] == ""))
                                                      {
                                                          sbmarks.Append(subjects[i] + "--,");
                                                      }
                                                      else if ((finals[i] == "MP" && externals[i] == "MP"))
                                                      {
                                                          sbmarks.Append(subjects[i] + "-MP,");
                                                      }
                                                      else if(finals[i]!="" && creditpoints[i]!="")
                                                      {
                                                          sbmarks.Append(subjects[i] + "-" + specialgrptotals[i] + ",");
                                                      }
                                                      else
                                                          sbmarks.Append(subjects[i] + "-" + specialgrptotals[i] + ","); 
                                                
                                                 }
                                            }
  
                                        }
										 // HeldIn "A" is written as "Held-All Exams"; any other
										 // value is written after "Held-" as it stands.
										 if (heldin == "A")
						                      {   
                                          if(format=="D")
				                             {    
                                           // msg is still empty here, so += acts as assignment.
                                           msg += "Invalid markalert format.Valid: " + dr["AdmnNo"].ToString() + "() Held-All Exams, -" + sbmarks+ "\r\nFor support call 5550100";
				                                 
                                               // Over 160 characters, the text is rebuilt without
                                               // the "Valid: " part of the prefix. The marks list
                                               // is not shortened, so the result can still be
                                               // longer than 160.
                                               if (msg.Length > 160)
				                                   {
				                                      msg= "Invalid markalert format."+ dr["AdmnNo"].ToString() + "() Held-All Exams, -" + sbmarks+ "\r\nFor support call 5550100";
				                                   }
                                           
				                              }
                                       else if(format=="M")
				                            {
				                              // Template 1 must contain "{M}". That placeholder is
				                              // replaced with the admission number, the branch
				                              // code in brackets, the held text and the marks
				                              // list.
				                              msg=objCapAdmin.fetchMARKSMSTemplate(1);
                                              maxpart = dr["AdmnNo"].ToString()+"("+dr["BranchCode"].ToString()+") Held-All Exams  "+ sbmarks;
                                              
                                              	// If the filled template would exceed 156
                                              	// characters, the list is rebuilt as plain
                                              	// name-total pairs for every non-empty subject. This
                                              	// drops the AB, -- and MP markers and the "Y"
                                              	// filter: "PHY-AB," becomes "PHY-" plus its special
                                              	// group total. The rebuilt text is used even if it
                                              	// is still longer.
                                              	if (msg.Replace("{M}", maxpart).Length > 156)
				                                {
                                                  sbmarks.Length = 0;
                                                  for (int i = 0; i < subjects.Length; i++)
                                                  {
                                                      if (subjects[i] != "")
                                                      {
                                                      sbmarks.Append(subjects[i] + "-" + specialgrptotals[i] + ",");
                                                      }
                                                  }
                                                  maxpart= dr["AdmnNo"].ToString()+"("+dr["BranchCode"].ToString()+") Held-All Exams  "+ sbmarks;
                                                  msg = msg.Replace("{M}", maxpart);
                                            	}
                                           
                                           else
                                               msg = msg.Replace("{M}", maxpart);
				                            }
                                      
                                      }
                                      
                                      else
                                      {
                                      if(format=="D")
				                            {
                                          // Same as the "A" case for format "D", except that the
                                          // held code goes in as "Held-" plus the code.
                                          msg+= "Invalid markalert format.Valid: " + dr["AdmnNo"].ToString() + "() Held-"+heldin+" -" + sbmarks+ "\r\nFor support call 5550100";
				                                	if (msg.Length > 160)
				                                    {
                                                  msg= "Invalid markalert format."+ dr["AdmnNo"].ToString() + "() Held-"+heldin+" -" + sbmarks+ "\r\nFor support call 5550100";
				                                    }
                                           
                                              }
                                           else if(format=="M")
                                               {
				                                  
                                              msg=objCapAdmin.fetchMARKSMSTemplate(1);
                                              // Here three spaces separate the held code from the
                                              // marks, where the "A" case uses two.
                                              maxpart=dr["AdmnNo"].ToString()+"("+dr["BranchCode"].ToString()+") Held-"+heldin+"   "+ sbmarks;
                                              
                                              	// The same 156-character fallback as above,
                                              	// rebuilding the marks list as plain name-total
                                              	// pairs.
                                              	if (msg.Replace("{M}", maxpart).Length > 156)
				                                {
                                                  sbmarks.Length = 0;
                                                  for (int i = 0; i < subjects.Length; i++)
                                                  {
                                                      if (subjects[i] != "")
                                                      {
                                                      sbmarks.Append(subjects[i] + "-" + specialgrptotals[i] + ",");
                                                      }
                                                  }

                                              maxpart= dr["AdmnNo"].ToString()+"("+dr["BranchCode"].ToString()+") Held-"+heldin+"   "+ sbmarks;
                                              msg = msg.Replace("{M}", maxpart);
                                            	}
                                           else
                                            msg = msg.Replace("{M}", maxpart);

				                             }
				                           
				                          }
                                          // Any format other than "D" or "M" leaves msg empty, and
                                          // the empty text is returned.
                                          return msg;
    }
	/// <summary>
	/// Ajax send where the caller supplies the mobile. It is used only when it is nonzero and
	/// equals the stored number; otherwise the reply is the same not-found text, so the message
	/// only goes to the number stored for the roll number.
	/// </summary>
	[AjaxMethod]
	public string SendMarksSMS(string rollno, long parentmobile,string format)
	{
		CAPAdminDAL objCapAdmin = new CAPAdminDAL();
		string reply = "";
		long storedmobile = objCapAdmin.GetParentMobileByRollno(rollno);
		if (parentmobile == default(Int64) || parentmobile != storedmobile)
			reply = "No mobile number found for father/mother in the database";
		else
		{
			string msg = GenerateMarksSMSText(rollno,format);
			try
			{
				SMSHelper.SendSMS(parentmobile, msg);
				SMSHelper.SaveSMSSent(parentmobile, msg);
				// As in the button handler, a non-numeric roll number throws here after the send,
				// and the catch returns its message.
				SMSHelper.SaveSeedSMS(Convert.ToInt64(rollno), parentmobile, msg);
				reply = "Sent";
			}
			catch (Exception ex)
			{
				reply = ex.Message;
			}
		}
		return reply;
	}
}
