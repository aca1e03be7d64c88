using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using DocumentRepositoryConnectors;
using SageProxy.Interfaces;
using Xunit;

namespace NaszBank.Tests
{
    // 005's loader against a small plug-in that the test compiles into MapToSageConnectors/.
    [Collection("MapToSageConnectors")]
    public class PluginLoaderTests
    {
        const string PluginSource = @"
using System; using System.Data; using SageProxy.Interfaces;
namespace SageProxy.DocumentSystemPlugin.Plugin {
  public class SageProxyDocumentSystemPlugin : ISageProxyDocumentSystemPlugin {
    public static string Calls = """";
    public static string ProductLine { get { return ""TESTLINE""; } }
    public static string ProductVersion { get { return ""1.0.test""; } }
    public string Line { get { return ProductLine; } }
    public string Version { get { return ProductVersion; } }
    public void OpenCompany(bool useUI, string companyName, string userLogin, bool integrated, string password) { Calls += ""Open:"" + companyName + "":"" + userLogin + "";""; }
    public void CloseCompany() { Calls += ""Close;""; }
    public DataTable PobierzPrzelewy(DataTable g, string filtr, string[] w) { Calls += ""Pobierz:"" + filtr + "";""; var t = new DataTable(); t.Columns.Add(""Guid""); t.Rows.Add(""x""); return t; }
    public void KlasyfikujPrzelewy(DataTable g) { Calls += ""Klasyfikuj:"" + g.Rows.Count + "";""; }
    public string GetStatus(string s) { return s; }
  }
}";

        static string BuildTestPlugin()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(DocumentsRepositoryConnectors).Assembly.Location), "MapToSageConnectors");
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(dir, "TestLinePlugin.dll");
            if (!File.Exists(dll))
            {
                var options = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll", typeof(ISageProxyDocumentSystemPlugin).Assembly.Location }, dll);
                var result = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, PluginSource);
                Assert.False(result.Errors.HasErrors, string.Join("\n", result.Output.Cast<string>()));
            }
            return dll;
        }

        [Fact]
        public void LoaderFindsPluginByLineAndVersion_AndPassesCallsThrough()
        {
            BuildTestPlugin();
            var drc = new DocumentsRepositoryConnectors("srv", "Firma A", "jan", "pwd", "TESTLINE", "1.0.test", null);
            Assert.NotNull(drc.GetSagePlugin);
            var guidy = new DataTable();
            guidy.Columns.Add("Guid");
            guidy.Rows.Add(Guid.NewGuid().ToString());

            Assert.Single(drc.PobierzPrzelewy(guidy, "<f/>", new string[0]).Rows);
            drc.Klasyfikuj(guidy);
            drc.UstawStatus(guidy);

            var calls = (string)drc.GetSagePlugin.GetType().GetField("Calls").GetValue(null);
            Assert.Equal("Open:Firma A:jan;Pobierz:<f/>;Klasyfikuj:1;Klasyfikuj:1;", calls);
        }
    }
}
