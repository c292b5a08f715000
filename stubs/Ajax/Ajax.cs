// Stand-in for the Ajax library (Ajax.dll): RegisterTypeForAjax writes a client object named after the type,
// one function per [AjaxMethod]; each posts its arguments to ~/ajax/<Type>.ashx, where AjaxHandlerFactory
// makes the type, converts the arguments, gives it the session the attribute asks for and calls the method.
// The callback (or, without one, the return value) is {value, error}.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public HttpSessionStateRequirement RequireSessionState { get; private set; }

        public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None) { }

        public AjaxMethodAttribute(HttpSessionStateRequirement requirement)
        {
            RequireSessionState = requirement;
        }
    }

    public static class Utility
    {
        const string Core =
            "function Ajax_call(url, method, args, count) {\n" +
            "  var data = [], cb = null, i;\n" +
            "  for (i = 0; i < count; i++) data.push(args[i] === undefined ? null : args[i]);\n" +
            "  if (typeof args[count] == 'function') cb = args[count];\n" +
            "  var x = new XMLHttpRequest();\n" +
            "  x.open('POST', url + '?_method=' + method, cb != null);\n" +
            "  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');\n" +
            "  var result = function () { try { return JSON.parse(x.responseText); } catch (e) { return { value: null, error: x.status + ' ' + x.statusText }; } };\n" +
            "  if (cb != null) x.onreadystatechange = function () { if (x.readyState == 4) cb(result()); };\n" +
            "  x.send(JSON.stringify(data));\n" +
            "  return cb != null ? null : result();\n" +
            "}\n";

        public static void RegisterTypeForAjax(Type type)
        {
            Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            if (page == null)
                return;

            StringBuilder sb = new StringBuilder();
            string url = VirtualPathUtility.ToAbsolute("~/ajax/" + type.FullName + ".ashx");
            sb.Append("var " + type.FullName.Replace('.', '_') + " = {\n");
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                if (m.GetCustomAttributes(typeof(AjaxMethodAttribute), true).Length == 0)
                    continue;
                sb.Append("  " + m.Name + ": function () { return Ajax_call('" + url + "', '" + m.Name + "', arguments, " + m.GetParameters().Length + "); },\n");
            }
            sb.Append("};\n");

            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "Ajax_call", Core, true);
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, sb.ToString(), true);
        }
    }

    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string typeName = VirtualPathUtility.GetFileName(context.Request.FilePath);
            typeName = typeName.Substring(0, typeName.Length - ".ashx".Length);
            Type type = BuildManager.GetType(typeName, false, true);
            if (type == null)
                throw new HttpException(404, "No Ajax type " + typeName);

            MethodInfo method = type.GetMethod(context.Request.QueryString["_method"] ?? "");
            object[] attrs = method == null ? new object[0] : method.GetCustomAttributes(typeof(AjaxMethodAttribute), true);
            if (attrs.Length == 0)
                throw new HttpException(404, "No Ajax method " + context.Request.QueryString["_method"]);

            switch (((AjaxMethodAttribute)attrs[0]).RequireSessionState)
            {
                case HttpSessionStateRequirement.ReadWrite: return new ReadWriteHandler(type, method);
                case HttpSessionStateRequirement.Read: return new ReadOnlyHandler(type, method);
                default: return new AjaxHandler(type, method);
            }
        }

        public void ReleaseHandler(IHttpHandler handler) { }
    }

    public class AjaxHandler : IHttpHandler
    {
        readonly Type type;
        readonly MethodInfo method;

        public AjaxHandler(Type type, MethodInfo method)
        {
            this.type = type;
            this.method = method;
        }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;
            object value = null;
            string error = null;
            try
            {
                string body = new System.IO.StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                IList args = (body.Length > 0 ? serializer.DeserializeObject(body) : null) as IList ?? new object[0];
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = Convert(i < args.Count ? args[i] : null, parameters[i].ParameterType);

                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                value = method.Invoke(target, values);
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                error = ex.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(serializer.Serialize(new { value = value, error = error }));
        }

        static object Convert(object value, Type target)
        {
            if (target.IsArray)
            {
                IList items = value as IList ?? new object[0];
                Array array = Array.CreateInstance(target.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(Convert(items[i], target.GetElementType()), i);
                return array;
            }
            if (value == null || (value is string && (string)value == "" && target != typeof(string)))
                return target.IsValueType ? Activator.CreateInstance(target) : null;
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    public class ReadOnlyHandler : AjaxHandler, IReadOnlySessionState
    {
        public ReadOnlyHandler(Type type, MethodInfo method) : base(type, method) { }
    }

    public class ReadWriteHandler : AjaxHandler, IRequiresSessionState
    {
        public ReadWriteHandler(Type type, MethodInfo method) : base(type, method) { }
    }
}
