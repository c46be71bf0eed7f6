using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DevExpress.UserSkins;
using DevExpress.Skins;
using System.Windows.Forms;
using System.Reflection;

using ZenleVo;
using CO_DB;

namespace ClinicOffice
{
  static class Program
  {
    public static bool DesignTime = true;
    public static cThreadExceptionHandler ExceptionHandler = null;
    public static Mutex LocalMutex = null;

    [STAThread]
    static void Main()
    {
      DesignTime = false;
      bool CreatedNew = false;
      string clMutexName = "{ClinicOfficeSingleInstance}";

      if (Environment.CommandLine.Contains(@" -new_db"))
        CreatedNew = true;

      else
      {
        //See if this is a second instance.
        try
        {
          LocalMutex = new Mutex(false, clMutexName, out CreatedNew);
        }
        catch (Exception e)
        {
          MessageBox.Show(e.Message + "\n\nStack Trace:\n" + e.StackTrace + "\n\nTerminating!", "Terminating");
          Application.Exit();
        }
        if (!CreatedNew)
        {
          string clString = cMisc.ListToString(Environment.GetCommandLineArgs(), ' ');
          if (clString.ToLower().Contains(" -mailto"))
          {
            cGlobals.InitializeGlobalVars();
            string fileName = cMisc.GetUnusedFileName(cGlobals.STR_PATH_MAILTO + @"emailurl.txt");
            File.WriteAllText(fileName, clString);
            return;
          }
          string thisExe = Process.GetCurrentProcess().ProcessName;
          Process[] instances = Process.GetProcessesByName(thisExe);

          for (int j = 0; j < instances.Length; j++)
          {
            if ((instances[j].Id != Process.GetCurrentProcess().Id) &&
                (instances[j].MainWindowHandle != IntPtr.Zero))
            {
              IntPtr hMain = instances[j].MainWindowHandle;
              cWin32.ShowWindowAsync(hMain, 2);  //Minimize other instance
              cWin32.ShowWindowAsync(hMain, 9);  //Restore other instance
            }
          }
          return; // Don't create a new instance
        }
      }
      try
      {
        AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);

        ExceptionHandler = new cThreadExceptionHandler();
        //Register exception handler
        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ExceptionHandler.Application_ThreadException);

        //Static loadup of DevEx skins
        BonusSkins.Register();
        SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.COv4Skin).Assembly);
        SkinManager.EnableFormSkins();

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        //Init Global stuff
        DevExpress.Skins.COv4Skin.Register();
        cGlobals.InitializeGlobalVars();
        cGlobals.InitializeDB();
      }
      catch (Exception E)
      {
        frmSplash.TerminateSplash();
        ExceptionHandler.HandleException(E);
      }

      if ((!ExceptionHandler.IsExiting) && (!cGlobals.BOOL_IS_EXITING))
      {
        try
        {
          cGlobals.MainForm = new frmMain();
          System.Threading.Thread.CurrentThread.SetApartmentState(System.Threading.ApartmentState.STA);

          Application.Run(cGlobals.MainForm);
        }
        catch (Exception E)
        {
          frmSplash.TerminateSplash();
          ExceptionHandler.HandleException(E);
        }
      }
    }

    static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs e)
    {
    }

    public static void Debug(string Routine, Exception E)
    {
#if DEBUG
      if (!String.IsNullOrEmpty(Routine))
        System.Diagnostics.Debug.WriteLine("[" + Thread.CurrentThread.ManagedThreadId.ToString() + "]" + Routine + ": " + E.Message + "\n" + E.StackTrace);
      else
        System.Diagnostics.Debug.WriteLine("[" + Thread.CurrentThread.ManagedThreadId.ToString() + "]" + E.Message + "\n" + E.StackTrace);
#endif
    }

    public static void Debug(Exception E)
    {
#if DEBUG
      Debug("Exception in the debugging system!", E);
#endif
    }

    public static void DebugMsg(string s)
    {
#if DEBUG
      System.Diagnostics.Debug.WriteLine(s);
#endif
    }
  }

}
