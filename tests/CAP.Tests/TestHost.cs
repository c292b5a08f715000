/*
 * Supports the tests with four groups of helpers. A module initializer runs before any test, lets
 * System.Web start up with an application path, and puts ConfigurationManager back on the test
 * assembly's App.config. SignIn replaces HttpContext.Current with a fresh request and session, so
 * it must run before any page method that reads the session. WithControls and Find use reflection
 * to fill and read a page's control fields. Workbook writes a one-sheet .xlsx file to the temp
 * folder, and Outbox and ModemOutbox read sent messages back as lines.
 */
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler recognises this attribute by its full name, so declaring it here enables module
    /// initializers where the class library lacks the type.
    /// </summary>
    class ModuleInitializerAttribute : Attribute { }
}

namespace CAP.Tests
{
    static class TestHost
    {
        // Outside a web server, Mono's System.Web points ConfigurationManager at the machine's web
        // configuration the moment a page is made; the tests keep reading this assembly's App.config.
        // The application path lets pages be made within a test's request (SignIn).
        [ModuleInitializer]
        internal static void KeepAppConfig()
        {
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object appConfig = configSystem.GetValue(null);
            // These AppDomain entries give HttpRuntime an application path, so pages can be made
            // within a request.
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // Running the static constructor now makes its configuration change happen here, where
            // it is undone, instead of at the first page created.
            RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
            configSystem.SetValue(null, appConfig);
        }

        // A request of the signed-in user, with the session keys the pages read.
        public static void SignIn(int userId, string userCode = "E002", string userName = "Lakshmi Devi", object departmentId = null, string levelId = "2")
        {
            // The response writes to TextWriter.Null, so page output is thrown away.
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // Each sign-in gets a new item collection, so keys from an earlier sign-in don't carry
            // over.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Session["UserId"] = userId;
            context.Session["UserCode"] = userCode;
            context.Session["UserName"] = userName;
            // departmentId defaults to null, so a page sees no department unless one is passed.
            context.Session["DepartmentId"] = departmentId;
            context.Session["levelid"] = levelId;
            // The new context replaces any earlier one, so the latest SignIn wins for every page
            // called afterwards.
            HttpContext.Current = context;
        }

        // A postback page made outside a request: each control field that its markup would fill gets a control.
        public static T WithControls<T>(T page) where T : System.Web.UI.Page
        {
            // Walks from T up to, but not including, Page. DeclaredOnly visits each class's own
            // fields once. Only null fields are filled, and each control type needs a public
            // parameterless constructor for Activator.
            for (System.Type type = typeof(T); type != typeof(System.Web.UI.Page); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(System.Web.UI.Control).IsAssignableFrom(field.FieldType) && field.GetValue(page) == null)
                        field.SetValue(page, System.Activator.CreateInstance(field.FieldType));
            return page;
        }

        public static T Find<T>(this System.Web.UI.Page page, string field)
        {
            // The most derived declaration of the name wins. An unknown name throws
            // ArgumentException carrying the name, and a wrong T fails at the cast.
            for (System.Type type = page.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                    return (T)info.GetValue(page);
            }
            throw new System.ArgumentException(field);
        }

        // A workbook (.xlsx) of one sheet: a row of cells each, numbers as numbers, the rest as text.
        public static string Workbook(string sheet, params object[][] rows)
        {
            // A Guid in "N" form, without hyphens, makes the file name unique per call.
            string path = Path.Combine(Path.GetTempPath(), "cap-test-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            const string ns = "http://schemas.openxmlformats.org/";
            var data = new System.Text.StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                data.Append("<row r='" + (r + 1) + "'>");
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // The column letter is 'A' plus the index, so row 0, cell 2 gives C1, and only
                    // columns A to Z can be named.
                    string cell = (char)('A' + c) + (r + 1).ToString();
                    // Strings go in as escaped inline text. Other values use the invariant
                    // culture, so 2.5 is written as "2.5" whatever the machine's culture.
                    data.Append(rows[r][c] is string
                        ? "<c r='" + cell + "' t='inlineStr'><is><t>" + System.Security.SecurityElement.Escape((string)rows[r][c]) + "</t></is></c>"
                        : "<c r='" + cell + "'><v>" + System.Convert.ToString(rows[r][c], System.Globalization.CultureInfo.InvariantCulture) + "</v></c>");
                }
                data.Append("</row>");
            }
            using (var zip = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Create))
            {
                // Each entry gets the XML declaration, and disposing the writer closes the entry
                // before the next one is created.
                System.Action<string, string> add = (name, xml) =>
                {
                    using (var w = new StreamWriter(zip.CreateEntry(name).Open()))
                        w.Write("<?xml version='1.0' encoding='UTF-8'?>" + xml);
                };
                add("[Content_Types].xml", "<Types xmlns='" + ns + "package/2006/content-types'><Default Extension='rels' ContentType='application/vnd.openxmlformats-package.relationships+xml'/>"
                    + "<Default Extension='xml' ContentType='application/xml'/><Override PartName='/xl/workbook.xml' ContentType='application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml'/>"
                    + "<Override PartName='/xl/worksheets/sheet1.xml' ContentType='application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml'/></Types>");
                add("_rels/.rels", "<Relationships xmlns='" + ns + "package/2006/relationships'><Relationship Id='rId1' Type='" + ns
                    + "officeDocument/2006/relationships/officeDocument' Target='xl/workbook.xml'/></Relationships>");
                add("xl/workbook.xml", "<workbook xmlns='" + ns + "spreadsheetml/2006/main' xmlns:r='" + ns + "officeDocument/2006/relationships'><sheets><sheet name='"
                    + sheet + "' sheetId='1' r:id='rId1'/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<Relationships xmlns='" + ns + "package/2006/relationships'><Relationship Id='rId1' Type='" + ns
                    + "officeDocument/2006/relationships/worksheet' Target='worksheets/sheet1.xml'/></Relationships>");
                // The rows built above become the one worksheet that the workbook relationship
                // points to.
                add("xl/worksheets/sheet1.xml", "<worksheet xmlns='" + ns + "spreadsheetml/2006/main'><sheetData>" + data + "</sheetData></worksheet>");
            }
            // The caller gets the path of the finished file in the temp folder.
            return path;
        }

        // The lines that the SMS gateway stand-in of the tests (test.sh starts it) has kept.
        public static string[] Outbox()
        {
            // The path climbs five levels above the base directory into run/.
            return Lines(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../run/test-sms-outbox.txt"));
        }

        // The lines that the GSM modem stand-in has sent (App.config's GsmModemOutbox).
        public static string[] ModemOutbox()
        {
            return Lines(ConfigurationManager.AppSettings["GsmModemOutbox"]);
        }

        static string[] Lines(string path)
        {
            // A missing file gives an empty array, so a count taken before the first send starts
            // at zero.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }
    }
}
