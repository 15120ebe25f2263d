/*
 * Starts the CombiView Manager desktop process. A named mutex lets only one copy run at a time. It
 * shows a splash screen, checks the registry for NI-VISA, has the user confirm connection settings
 * in a WPF dialog and saves them, then builds the facade before entering a message loop with no
 * main form. The splash screen closes and the main form appears only when the facade raises
 * PlugInsLoaded, and closing that form disposes the facade and ends the loop. Unhandled exceptions
 * go to a shared event logger, and those reaching the AppDomain end the process with exit code 1.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.Manager.WPFComponents;
using Microsoft.Win32;
using VXI_11_DiscoveryLib;
using Forms = System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.Application
{
    public static class Program
    {
        private static Control managerControl;
        private static Facade facade;
        /// <summary>
        /// Kept in a static field so the mutex stays reachable for the whole run, which lets a
        /// second launch find it held.
        /// </summary>
        private static Mutex singleInstanceAppMutex;
        private static SplashScreen splashScreen;
        /// <summary>
        /// Set first thing in Main so both exception handlers can log through it; LogException
        /// still checks for null.
        /// </summary>
        private static IBaseLogger appLogger;

        [STAThread]
        public static void Main()
        {
            // Must run before any Windows Forms window is created, so it comes first.
            Forms.Application.SetCompatibleTextRenderingDefault(false);
            appLogger = new ApplicationEventLogger("CVAppStartup", "CombiView", false);

            HookUnHandledExceptionHandlers();

            // Routes exceptions on the UI thread to the ThreadException handler instead of letting
            // them reach the AppDomain handler.
            Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            singleInstanceAppMutex = new Mutex(false, "CombiView.Manager Single Instance");

            // A zero timeout returns at once: true means this process now owns the mutex, false
            // means another instance holds it.
            if (singleInstanceAppMutex.WaitOne(0, false))
            {
                splashScreen = new SplashScreen("CombiView Manager", 2);
                splashScreen.Show();

                // Returning here ends the process, because no message loop has started yet.
                if (!NiVisaIsInstalled())
                {
                    var caption = "National Instruments VISA Is Not Installed";
                    var msg = "CombiView requires National Instruments VISA in order to operate.\nEither National Instruments VISA is not installed, or it is improperly installed.";
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    splashScreen.Close();
                    return;
                }

                var settings = new ConnectionSettings();
                settings.Load(ConnectionSettingsFileName);

                var dlg = new ConnectionDialog(settings, true);

                // A null dialog result counts as accepted; only an explicit false cancels startup.
                if (!((System.Windows.Window)dlg).ShowDialog().GetValueOrDefault(true))
                {
                    splashScreen.Close();
                    return;
                }
                else
                {
                    // Values are copied one by one into the loaded settings, with the network card
                    // and known instruments rebuilt as new objects, and then saved before the
                    // facade uses them.
                    settings.Mode = dlg.Settings.Mode;
                    settings.SearchEthernet = dlg.Settings.SearchEthernet;
                    settings.SearchGpib = dlg.Settings.SearchGpib;
                    if (dlg.Settings.NetworkCard != null)
                        settings.NetworkCard = new InterfaceInfo(dlg.Settings.NetworkCard.m_strInterfaceName, dlg.Settings.NetworkCard.m_strIpAddress, dlg.Settings.NetworkCard.m_strMacAddress);
                    else settings.NetworkCard = null;
                    settings.KnownInstruments.Clear();
                    foreach (var x in dlg.Settings.KnownInstruments)
                        settings.KnownInstruments.Add(new KnownInstrument(x.Model, x.Address, x.IncludeInDiscovery));
                    settings.Save(ConnectionSettingsFileName);
                }

                InitializeApplicationForm();
                CreateApplicationObjects(settings);
                RunApplication();
            }
            else
            {
                Forms.MessageBox.Show("You are already running the CombiView Manager.", "CombiView Manager");
            }
        }

        /// <summary>
        /// Lives in the all-users Common Documents folder; Load and Save in Main both use this
        /// path.
        /// </summary>
        internal static readonly string ConnectionSettingsFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\Rendalor\CombiView\Connection.xml";

        #region Private/Internal methods

        private static bool NiVisaIsInstalled()
        {
            const string installRoot = @"SOFTWARE\National Instruments\NI-VISA for Windows 95/NT";
            // A missing key gives null; the key's existence alone counts as installed, and no
            // values are read.
            var key = Registry.LocalMachine.OpenSubKey(installRoot);
            if (key == null)
                return false;
            key.Close();

            return true;
        }

        private static void CloseApplication()
        {
            if (facade != null)
                facade.Dispose();
        }

        private static void CreateApplicationObjects(ConnectionSettings settings)
        {
            managerControl = Control.Instance;

            facade = new Facade(managerControl, splashScreen, appLogger);

            // Subscribed before Initialize so the event is not missed if Initialize raises it.
            facade.PlugInsLoaded += PlugInsLoadedEventHandler;

            facade.Initialize(settings);

            // Needs the configuration that Initialize has just produced.
            managerControl.EnumerateInstrumentManagers(facade.ManagerConfiguration);
            managerControl.EnumerateApplets();
        }

        private static void InitializeApplicationForm()
        {
            Forms.Application.EnableVisualStyles();
            Forms.Application.SetCompatibleTextRenderingDefault(false);
        }

        private static void RunApplication()
        {
            // Runs with no form, so the loop lasts until Application.Exit is called in
            // MainFormClosedEventHandler.
            Forms.Application.Run();
        }

        private static void PlugInsLoadedEventHandler(object sender, EventArgs e)
        {
            // Unsubscribes so this runs once, and hooks the close event before the form is shown.
            facade.PlugInsLoaded -= PlugInsLoadedEventHandler;
            splashScreen.Close();
            facade.ManagerFormClosed += MainFormClosedEventHandler;
            facade.MainForm.ShowOnUIThread();
        }

        private static void MainFormClosedEventHandler(object sender, EventArgs e)
        {
            CloseApplication();
            Forms.Application.Exit();
        }

        private static void HookUnHandledExceptionHandlers()
        {
            Forms.Application.ThreadException += UnhandledApplicationExceptionEventHandler;
            AppDomain.CurrentDomain.UnhandledException += UnhandledThreadExceptionEventHandler;
        }

        private static void UnhandledThreadExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // This exception wraps a separate loader failure for each type, so each one is logged
            // on its own; an exception object that is not an Exception becomes null and is skipped
            // by LogException.
            if (e.ExceptionObject.GetType().UnderlyingSystemType == typeof(ReflectionTypeLoadException))
            {
                var refEx = e.ExceptionObject as ReflectionTypeLoadException;

                foreach (var ex in refEx.LoaderExceptions)
                    LogException(ex);
            }
            else
            {
                LogException(e.ExceptionObject as Exception);
            }

            MessageBox.Show("There has been an unrecoverable exception thrown by CombiView and logged in the System Event Log." + Environment.NewLine + "This application will now exit.", "CombiView Manager");
            // Ends the process at once after the user dismisses the message.
            Environment.Exit(1);
        }

        /// <summary>
        /// Stays in the build because CODE_ANALYSIS is defined at the top, and
        /// SuppressMessageAttribute is conditional on that symbol.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all of them here for any ~unhandled~ exceptions")]
        private static void UnhandledApplicationExceptionEventHandler(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                LogException(e.Exception);
            }
            catch
            {
                MessageBox.Show(e.Exception.Message, "Unhandled Application Exception");
            }
        }

        private static void LogException(Exception e)
        {
            if (appLogger != null && e != null)
                appLogger.Log(e);
        }

        #endregion
    }
}
