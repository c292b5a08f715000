namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Management;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Expressions;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    
    
    /// <summary>
    /// correspondence_parentscorrespondence_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class correspondence_parentscorrespondence_aspx : global::Correspondence_parentscorrespondence, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// correspondence_parentscorrespondence_aspx Constructor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public correspondence_parentscorrespondence_aspx() {
            this.AppRelativeVirtualPath = "~/Correspondence/parentscorrespondence.aspx";
            if ((global::ASP.correspondence_parentscorrespondence_aspx.@__initialized == false)) {
                global::ASP.correspondence_parentscorrespondence_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[6];
                dependencies[0] = "~/Correspondence/parentscorrespondence.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Correspondence/parentscorrespondence.aspx.cs";
                dependencies[4] = "~/CourseBranchSemester.ascx";
                dependencies[5] = "~/CourseBranchSemester.ascx.cs";

                global::ASP.correspondence_parentscorrespondence_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.correspondence_parentscorrespondence_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.coursebranchsemester_ascx __BuildControlCourseBranchSemester1() {
            global::ASP.coursebranchsemester_ascx @__ctrl;
            @__ctrl = new global::ASP.coursebranchsemester_ascx();
            this.CourseBranchSemester1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "CourseBranchSemester1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnCollege() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            @__ctrl.TemplateControl = this;
            this.hdnCollege = @__ctrl;
            @__ctrl.ID = "hdnCollege";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnAddress() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            @__ctrl.TemplateControl = this;
            this.hdnAddress = @__ctrl;
            @__ctrl.ID = "hdnAddress";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnDate() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            @__ctrl.TemplateControl = this;
            this.hdnDate = @__ctrl;
            @__ctrl.ID = "hdnDate";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control @__ctrl) {
            global::ASP.coursebranchsemester_ascx @__ctrl2;
            @__ctrl2 = this.__BuildControlCourseBranchSemester1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.HiddenField @__ctrl3;
            @__ctrl3 = this.__BuildControlhdnCollege();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.HiddenField @__ctrl4;
            @__ctrl4 = this.__BuildControlhdnAddress();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.HiddenField @__ctrl5;
            @__ctrl5 = this.__BuildControlhdnDate();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __output, System.Web.UI.Control parameterContainer) {
            __output.Write("\r\n<script language=\"javascript\" type=\"text/javascript\">\r\nvar _serialno=0;\r\nva" +
                    "r _ctlrefno;\r\nvar _hdncollege,_hdnaddress,_hdndate;\r\nfunction _onBodyLoad()\r\n{\r\n " +
                    "   _hdncollege=$(\"#");
            __output.Write(this.hdnCollege.ClientID);
            __output.Write("\");\r\n    _hdnaddress=$(\"#");
            __output.Write(this.hdnAddress.ClientID);
            __output.Write("\");\r\n    _hdndate=$(\"#");
            __output.Write(this.hdnDate.ClientID);
            this.WriteUTF8ResourceString(__output, 100423, 8504, true);
            parameterContainer.Controls[0].RenderControl(__output);
            this.WriteUTF8ResourceString(__output, 108927, 2741, true);
            parameterContainer.Controls[1].RenderControl(__output);
            __output.Write("\r\n    ");
            parameterContainer.Controls[2].RenderControl(__output);
            __output.Write("\r\n    ");
            parameterContainer.Controls[3].RenderControl(__output);
            __output.Write("\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.correspondence_parentscorrespondence_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            @__ctrl.Title = "Untitled Page";
            @__ctrl.InitializeCulture();
            @__ctrl.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.correspondence_parentscorrespondence_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.correspondence_parentscorrespondence_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -665957218;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
