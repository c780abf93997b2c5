using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using EVTELIO;
using Xunit;

namespace ConfigExplorer.Tests
{
    /// <summary>
    /// Bootstrapper.ReadConfigFile takes the inner XML of the verb's VERB element. (The verb lookup
    /// itself, App.GetXmlConfig, sits in the WPF Application class, which cannot load under Mono.)
    /// </summary>
    public class BootstrapperTests
    {
        /// <summary>
        /// Module files are expected under the folder of the running program.
        /// </summary>
        private static readonly string BaseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

        private static CEModuleInfo[] Read(string xml)
        {
            var bootstrapper = new Bootstrapper();
            bootstrapper.ReadConfigFile(xml);
            // The read modules are kept only in the private _modules list.
            var modules = (System.Collections.Generic.List<CEModuleInfo>)typeof(Bootstrapper)
                .GetField("_modules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bootstrapper);
            return modules.ToArray();
        }

        [Fact]
        public void Modules_are_read_in_file_order_with_their_files_under_the_program_folder()
        {
            var modules = Read(
                @"<modules>
                    <module moduleName=""B"" moduleType=""B.Module, B"" configFile=""Configuration\B.xml"" unityConfigFile=""Configuration\B.config""/>
                    <anything moduleName=""A"" moduleType=""A.Module, A"" configFile=""Configuration\A.xml""/>
                  </modules>");

            Assert.Equal(new[] { "B", "A" }, modules.Select(m => m.ModuleName));
            Assert.Equal("B.Module, B", modules[0].ModuleType);
            Assert.Equal(Path.Combine(BaseDir, @"Configuration\B.xml"), modules[0].ConfigFile);
            // The unity file is expected as the folder and the name joined by a backslash, the
            // config file through Path.Combine.
            Assert.Equal(BaseDir + @"\Configuration\B.config", modules[0].UnityConfigFile);
            // A missing unityConfigFile attribute stays null.
            Assert.Null(modules[1].UnityConfigFile);
        }

        [Fact]
        public void Only_true_makes_a_default_module_and_only_false_stops_auto_continue()
        {
            var modules = Read(
                @"<modules>
                    <module moduleName=""A"" isDefault=""TRUE"" isAutoContinue=""False""/>
                    <module moduleName=""B"" isDefault=""yes"" isAutoContinue=""no""/>
                    <module moduleName=""C""/>
                  </modules>");

            // Only "true", in any case, makes a module default. Only "false" turns auto-continue
            // off; missing or other values leave it on.
            Assert.Equal(new[] { true, false, false }, modules.Select(m => m.IsDefault));
            Assert.Equal(new[] { false, true, true }, modules.Select(m => m.IsAutoContinue));
        }

        [Fact]
        public void A_missing_modules_element_or_broken_xml_is_a_FileLoadException_and_no_modules_is_none()
        {
            // No modules root, or unclosed XML, gives FileLoadException. An empty modules element
            // gives no modules and no error.
            Assert.Throws<FileLoadException>(() => Read("<module moduleName=\"A\"/>"));
            Assert.Throws<FileLoadException>(() => Read("<modules>"));
            Assert.Empty(Read("<modules></modules>"));
        }

        [Fact]
        public void A_comment_inside_modules_becomes_a_nameless_module()
        {
            var modules = Read("<modules><!-- note --><module moduleName=\"A\"/></modules>");
            // The comment node counts as a child, with an empty name.
            Assert.Equal(new[] { "", "A" }, modules.Select(m => m.ModuleName));
        }
    }
}

namespace ConfigExplorer.Tests
{
    using System.Xml.XPath;

    public class ShippedConfigurationTests
    {
        private static readonly string ExeDir = System.AppDomain.CurrentDomain.BaseDirectory;

        [Theory]
        [InlineData("CE_config.xml", "")]
        [InlineData("CE_Testconfig.xml", "CE_TestModule")]
        public void Each_shipped_verb_lists_modules_whose_files_ship_beside_the_program(string file, string verb)
        {
            var navigator = new XPathDocument(Path.Combine(ExeDir, "Configuration", file)).CreateNavigator();
            var verbNode = navigator.Select("VERBS/VERB").Cast<XPathNavigator>().First(n => n.GetAttribute("Name", "") == verb);

            var bootstrapper = new Bootstrapper();
            bootstrapper.ReadConfigFile(verbNode.InnerXml);
            var modules = (System.Collections.Generic.List<CEModuleInfo>)typeof(Bootstrapper)
                .GetField("_modules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bootstrapper);

            Assert.NotEmpty(modules);
            // Module names must not repeat.
            Assert.Equal(modules.Count, modules.Select(m => m.ModuleName).Distinct().Count());
            foreach (XPathNavigator module in verbNode.Select("modules/*"))
            {
                // Backslashes are turned into slashes so the check also works where '/' is the
                // separator.
                Assert.True(File.Exists(Path.Combine(ExeDir, module.GetAttribute("configFile", "").Replace('\\', '/'))));
                var unityConfigFile = module.GetAttribute("unityConfigFile", "");
                // A unity file is optional; if named, it must exist.
                Assert.True(unityConfigFile == "" || File.Exists(Path.Combine(ExeDir, unityConfigFile.Replace('\\', '/'))));
            }
        }
    }
}
