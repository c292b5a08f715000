using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    class ModuleInitializerAttribute : Attribute { }
}

namespace CAP.Tests
{
    static class TestHost
    {
        // Outside a web server, Mono's System.Web points ConfigurationManager at the machine's web
        // configuration the moment a page is made; the tests keep reading this assembly's App.config.
        [ModuleInitializer]
        internal static void KeepAppConfig()
        {
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object appConfig = configSystem.GetValue(null);
            RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
            configSystem.SetValue(null, appConfig);
        }
    }
}
