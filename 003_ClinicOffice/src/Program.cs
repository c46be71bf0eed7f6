using ZenleVo;
using System;
using System.Windows.Forms;
using DraraTix.Utility;
using System.Diagnostics;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using System.Linq;
using DevExpress.Skins;
using DevExpress.XtraEditors.Popup;
using PSImages;
using DevExpress.XtraReports.Configuration;
using System.Runtime.CompilerServices;

namespace ClinicOffice
{
	/// <summary>
	/// Holds the process-wide startup state. DesignMode stays true until Main runs.
	/// </summary>
	static partial class Program
	{
		/// <summary>
		/// Stays true when this type is reached without Main running, as in the form designer. Main
		/// clears it before doing anything else.
		/// </summary>
		public static bool DesignMode = true;
		public static cThreadExceptionHandler ExceptionHandler = null;
		public static Mutex LocalMutex = null;
		public static CO_PluginClient CO = new CO_PluginClient();
		public static long ClinicID { get { return COLib.CO.ClinicID; } }

		[STAThread]
		static void Main()
		{
			DesignMode = false;
			CO_Plugin.AppSession.SMSPoster = (mobile, msg, src, source) => new cSMSController().SendSMS(msg, mobile, "", null, null, null);
			bool NewMutex = false;

			try
			{
				// The multi-instance switch skips the mutex entirely, so any number of copies may
				// start.
				if (Environment.CommandLine.Contains(cGlobals.EXE_COMMANDLINE_MULTIINSTANCE))
				{
					NewMutex = true;
				}
				else
				{
					try
					{
						// Without a Global prefix the named mutex is per session, so only copies
						// in this session share it. NewMutex is false when the mutex already
						// existed. It is not owned at creation and is only taken by the WaitOne
						// below.
						LocalMutex = new Mutex(false, cGlobals.PROP_APP_PRODUCT_NAME, out NewMutex);
					}
					catch (Exception M)
					{
						MessageBox.Show(M.Message + "\r\n" + M.StackTrace + "\r\n" + "Please contact support", "clinicOffice(1)");
						return;
					}

					if (!NewMutex)
					{
						string CurrentProcName = Process.GetCurrentProcess().ProcessName.Replace("!", "");
						Int32 MySessionID = Process.GetCurrentProcess().SessionId;

						foreach (Process p in Process.GetProcessesByName(CurrentProcName))
						{
							// Only another copy in this same session counts, which keeps the
							// one-copy-per-session rule.
							if (p.Id != Process.GetCurrentProcess().Id && p.SessionId == MySessionID)
							{
								// check if the existing process has a valid window
								bool NoPrecedent = p.MainWindowHandle == IntPtr.Zero || !cWin32.IsValidWindow(p.MainWindowHandle);

								if (!NoPrecedent)
								{
									// if the EXE is already running, but the process window is still showing the splashscreen - consider it invalid
									//  [simulates new process]
									bool bFoundSplashWND = false;
									bool bForcingSplash = false;

									var wnds = cWin32.EnumerateProcessWindowHandles(p.Id);
									foreach (IntPtr hWND in wnds)
									{
										string WinText = cWin32.GetWindowText(hWND);
										if (WinText.StrContainsNC(cGlobals.WINDOW_SPLASH))
										{
											bFoundSplashWND = true;
											bForcingSplash = WinText.Contains(cGlobals.WINDOW_SPLASH_FORCE);
											break;
										}
									}

									// An existing copy with a window carrying the splash title
									// without the force marker counts as no precedent. No splash
									// window, or a forced one, keeps the copy.
									if (bFoundSplashWND && !bForcingSplash)
									{
										NoPrecedent = true;
									}
								}

								if (NoPrecedent)
								{
									// If a valid window does not exist for the process .. let's kill it and start a new process
									p.Kill();

									try
									{
										// Killing the holder abandons the mutex. WaitOne then
										// either acquires it or throws AbandonedMutexException,
										// which in .NET still grants ownership, so both count as
										// acquired.
										NewMutex = LocalMutex.WaitOne(500);
									}
									catch (Exception W)
									{
										// Escape wait through normal means
										if (W is AbandonedMutexException)
											NewMutex = true;
									}

									// if we forcfully removed the mutex successfully .. continue
									if (NewMutex)
										continue;

									// let's exit
									MessageBox.Show(cGlobals.ERROR_RUNNING_MULT_INSTANCE, cGlobals.PROP_APP_PRODUCT_NAME);
									// Reached when the mutex could not be taken within 500 ms of
									// the kill.
									return;
								}

								// we should close this process as it will hand off the generating to the first one
								cWin32.ForceForegroundWindow(p.MainWindowHandle);

								// Hands this launch's arguments to the running copy. This copy
								// then exits without initializing anything.
								cEmailClientRequestHandler.SendArgsToOtherInstance(p.Id);

								return;
							}
						}
					}
				}
			}
			catch (Exception M)
			{
				MessageBox.Show("Please contact support - Error scanning for other running copies: " + M.GetType().ToString() + "\r\n" + Environment.NewLine + M.Message, cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			try
			{
				// do not put anything until the INITALIZE because each Reference to CLASS in the FORM DESIGNER will attempt to call this 
				cGlobals.Initialize();
				cGlobals.DebugStartup("Back from Initialize");

				// A copy started for a mailto link that found no running copy (under Mono the named mutex
				// is not shared between processes, so none is ever found) keeps the request for itself:
				// its main window takes it once someone is logged on, as it takes a handed one.
				if (Environment.CommandLine.Contains(cGlobals.EXE_COMMANDLINE_MAILTO))
					cEmailClientRequestHandler.SendArgsToOtherInstance(Process.GetCurrentProcess().Id);

				// Configure DevExpress style
				WindowsFormsSettings.LoadApplicationSettings();
				UserLookAndFeel.Default.SetSkinStyle(SkinStyle.Basic);

				if (cGlobals.BOOL_LOW_GRAPHICS)
				{
					WindowsFormsSettings.OptimizeRemoteConnectionPerformance = DevExpress.Utils.DefaultBoolean.True;
				}

				cGlobals.DebugStartup("Starting");

				ExceptionHandler = new cThreadExceptionHandler();

				// Must run before any window is created, otherwise Windows Forms throws.
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
				Application.ThreadException += new ThreadExceptionEventHandler(ExceptionHandler.Application_ThreadException);
				Application.ApplicationExit += new EventHandler(ExceptionHandler.Application_ApplicationExit);

				UserLookAndFeel.Default.StyleChanged += cSkinHelper.Default_StyleChanged;

				cGlobals.DebugStartup("Setting up report");

				Settings.Default.UserDesignerOptions.ConvertBindingsToExpressions = DevExpress.XtraReports.UI.PromptBoolean.True;

				if (SystemInformation.TerminalServerSession)
				{
					SimplePopupBaseForm.ForceRemotingCompatibilityMode = true;
				}

				cGlobals.DebugStartup("Setting up visual styles and rendering");

				// Both calls must precede the splash and main forms.
				// SetCompatibleTextRenderingDefault throws once a window exists.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				PSImages.cImageManager.Instance.UseOldImages = true;

				if (Environment.CommandLine.Contains(cGlobals.EXE_COMMANDLINE_SUPPRESS_SPLASH))
				{
					frmSplash.SuppressSplash = true;
				}
				else
				{
					cGlobals.DebugStartup("Starting splash");
					AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
					frmSplash.ShowSplash();
				}

				// Runs while the splash is up, so the splash covers the database setup.
				cGlobals.InitializeDB();
			}
			catch (Exception M)
			{
				cGlobals.DebugStartup(M.GetType().ToString() + "\r\n" + M.Message);
				frmSplash.CloseSplash(true);
				// ExceptionHandler is null only when the failure came before it was created. In
				// that case the user is told and startup stops.
				if (ExceptionHandler != null)
                {
					ExceptionHandler.HandleException(M);
                }
				else
                {
					MessageBox.Show("Please contact support - Error starting DBInit: " + M.GetType().ToString() + "\r\n" + Environment.NewLine + M.Message, cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}

			// ExceptionHandler is non-null here, because a null handler returns in the catch
			// above. Exiting flags raised during startup skip the main form.
			if (!ExceptionHandler.IsExiting && !cGlobals.BOOL_IS_EXITING)
			{
				try
				{
					cGlobals.MainForm = new frmMain();

					Application.Run(cGlobals.MainForm);

					cGlobals.DebugStartup("Exiting app");
				}
				catch (Exception M)
				{
					cGlobals.DebugStartup(M.GetType().ToString() + "\r\n" + M.Message);
					frmSplash.CloseSplash(true);
					ExceptionHandler.HandleException(M);
				}
			}
		}

		/// <summary>
		/// Empty hooks. NoInlining keeps each one as its own method, never inlined into callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Release_AssemblyLoad()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DebugException(Exception E, string InRoutine = "")
		{
		}

		/// <summary>A line for the debugger's output, in debug builds.</summary>
		public static void DebugMsg(string s)
		{
			System.Diagnostics.Debug.WriteLine(s);
		}
	}
}
