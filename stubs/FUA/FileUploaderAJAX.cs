// Stand-in for the file uploader control (FUA.dll): renders a frame holding a file input; a chosen file is posted
// from the frame to the page itself (?fua=<control>), so it uploads without the page being left. On that post
// IsPosting is true and PostedFile is the file, which the page saves with SaveAs; the frame then lists the files
// uploaded so far, with the input again until MaxFiles are uploaded.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Subgurim.Controles
{
    public class HttpPostedFileAJAX
    {
        internal HttpPostedFile File;

        public string FileName { get { return File.FileName; } }

        public string responseMessage_Uploaded_NotSaved { get; set; }
    }

    public class FileUploaderAJAX : WebControl
    {
        HttpPostedFileAJAX postedFile;
        string savedName;

        public FileUploaderAJAX()
        {
            MaxFiles = 1;
        }

        public int MaxFiles { get; set; }

        HttpRequest Request { get { return HttpContext.Current.Request; } }

        bool IsFrame { get { return Request.QueryString["fua"] == UniqueID; } }

        public bool IsPosting { get { return IsFrame && Request.Files.Count > 0 && Request.Files[0].ContentLength > 0; } }

        public HttpPostedFileAJAX PostedFile
        {
            get
            {
                if (postedFile == null && IsPosting)
                    postedFile = new HttpPostedFileAJAX { File = Request.Files[0] };
                return postedFile;
            }
        }

        public void SaveAs(string folder, string fileName)
        {
            PostedFile.File.SaveAs(Path.Combine(HttpContext.Current.Server.MapPath(folder), fileName));
            savedName = Path.GetFileName(PostedFile.FileName);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsFrame)
                return;

            // The frame: the page's Page_Load has handled a posted file by now.
            string uploaded = Request.Form["fua_files"] ?? "";
            string message = "";
            if (savedName != null)
                uploaded += HttpUtility.HtmlEncode(savedName) + "<br/>";
            else if (IsPosting)
                message = PostedFile.responseMessage_Uploaded_NotSaved;
            int count = uploaded.Split(new string[] { "<br/>" }, StringSplitOptions.RemoveEmptyEntries).Length;

            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<html><body style='margin:0;font-family:arial;font-size:12px'>" + uploaded + message);
            if (count < MaxFiles)
                response.Write("<form method='post' enctype='multipart/form-data' action='" + FrameUrl + "'>"
                    + "<input type='hidden' name='fua_files' value='" + HttpUtility.HtmlAttributeEncode(uploaded) + "' />"
                    + "<input type='file' name='fua_file' onchange='this.form.submit()' /></form>");
            response.Write("</body></html>");
            response.End();
        }

        string FrameUrl { get { return Request.Path + "?fua=" + HttpUtility.UrlEncode(UniqueID); } }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<iframe id='" + ClientID + "' class='" + CssClass + "' src='" + FrameUrl + "' frameborder='0' style='width:100%;height:"
                + (30 + 18 * MaxFiles) + "px'></iframe>");
        }
    }
}
