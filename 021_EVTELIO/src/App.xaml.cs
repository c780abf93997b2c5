/*
 * Startup picks a configuration XML file from the first command-line argument and sets the thread
 * culture from the options manager. It then takes the inner XML of the matching VERB element and
 * hands it to Bootstrapper, which reads the module list, runs, and starts the module manager. Any
 * startup failure shows a message box and shuts the application down.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Xml.XPath;
using NetNGOptMan;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Diagnostics;

using EVTELIO.Localization;


namespace EVTELIO
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		string _startupVerb;
		string _configFilePath;

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		protected override void OnStartup(StartupEventArgs e)
		{
			if (e.Args != null && e.Args.Length > 0)
			{
				// The first argument is the verb. It chooses the config file and also selects the
				// VERB element in GetXmlConfig.
				_startupVerb = e.Args[0];
			}
			else
			{
				// With no arguments the verb is empty. GetAttribute returns "" when an attribute
				// is missing, so a VERB element without a Name attribute then matches.
				_startupVerb = "";
			}

			base.OnStartup(e);

			string baseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

			// Only the exact, case-sensitive verb "CE_TestModule" switches to the test
			// configuration file.
			if (_startupVerb == "CE_TestModule")
			{
				_configFilePath = String.Format("{0}\\{1}", baseDir, "Configuration\\CE_Testconfig.xml");
			}
			else
			{
				_configFilePath = String.Format("{0}\\{1}", baseDir, "Configuration\\CE_config.xml"); 
			}
          
			//localize strings in XAML
			int lcid = GetCurrentSidexisLanguage();
			SetUserLanguage(lcid);

			try
			{

				Bootstrapper bootstrapper = new Bootstrapper();
				string configXml = GetXmlConfig(_startupVerb);

				bootstrapper.ReadConfigFile(configXml);
				bootstrapper.Run();
				bootstrapper.StartModuleManager();

				//required to get focus if we are started externally while running
				IntPtr hWnd = new WindowInteropHelper(Application.Current.MainWindow).Handle;
				SetForegroundWindow(hWnd);
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(ex.Message);
				// Raised by GetXmlConfig when no VERB element matches the verb; only its message
				// is shown.
				Application.Current.Shutdown();
			}
			catch (FileNotFoundException ex)
			{
				// Raised when the selected configuration file does not exist. The whole exception
				// text is appended to the localized message.
				string msg = "ConfigExplorer: " + LangDB.ErrorConfigFileText;
				MessageBox.Show(msg + ex);
				Application.Current.Shutdown();
			}
			catch (FileLoadException ex)
			{
				// Bootstrapper.ReadConfigFile wraps every parse failure in this exception type.
				string msg = "ConfigExplorer: " + LangDB.ErrorConfigFileText;
				MessageBox.Show(msg + ex);
				Application.Current.Shutdown();
			}
			catch (Exception ex)
			{
				string msg = string.Format("{0}\n\n{1}", ex.Message, ex.StackTrace);

				MessageBox.Show(msg);
				Application.Current.Shutdown();
			}
		}


		private string GetXmlConfig(string verb)
		{
		    FileStream isFile = new FileStream(_configFilePath, FileMode.Open, FileAccess.Read);
			XPathDocument document = new XPathDocument(isFile);
			XPathNavigator navigator = document.CreateNavigator();	

			// Relative to the root, so the file is expected to have a VERBS root element with VERB
			// children.
			XPathNodeIterator nodes = navigator.Select("VERBS/VERB");

			while (nodes.MoveNext())
			{
				if (nodes.Current.GetAttribute("Name", "") == verb)
				{
					// Returns the first match only, so later VERB elements with the same Name are
					// ignored. The inner XML must be a modules element for
					// Bootstrapper.ReadConfigFile.
					return nodes.Current.InnerXml;
				}
			}

			string msg = "ConfigExplorer: " + LangDB.ErrorVerbText;
			// The "%s" placeholder in the localized text is replaced by the verb that was not
			// found.
			msg = msg.Replace("%s", verb);

			throw new ArgumentException(msg);
		}

		private int GetCurrentSidexisLanguage()
		{
			try
			{
				//get current language from options
                // The setting "SIDEXISNG.OptionsManager" names a type that stands in for the COM server.
                string standIn = ConfigurationManager.AppSettings["SIDEXISNG.OptionsManager"];
                // Passing true makes Type.GetType throw when the configured type can't be found.
                // The catch below then returns the fallback LCID.
                Type optMan = string.IsNullOrEmpty(standIn) ? Type.GetTypeFromProgID("SIDEXISNG.OptionsManager") : Type.GetType(standIn, true);
                IOptionsManager myOptions = (IOptionsManager)Activator.CreateInstance(optMan);
				// "1031" is used when the option has no value.
				string lcid = myOptions.GetOption("UserLanguage", "1031");
				// Only a real COM object is released; a plain .NET instance is left alone.
				if (Marshal.IsComObject(myOptions))
					Marshal.ReleaseComObject(myOptions);
				int intLcid;
				// A non-numeric option value falls through to the fallback below.
				if (Int32.TryParse(lcid, out intLcid))
				{
					return intLcid;
				}

				//default to German
				return 1031;
			}
			catch (Exception)
			{
				//default to German
				return 1031;
			}
		}

		private void SetUserLanguage(int lcid)
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo(lcid);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(lcid);
		}

        

	}
}
