using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using Devart.Data.PostgreSql;
using PostgreSQLDB;
using Xunit;
using ZalvaDor;

namespace Tests
{
    /// <summary>
    /// Healthcode joined to the program: the ribbon's Healthcode item opens frmHealthcodeSetup, whose
    /// Test Connection signs on at the Healthcode service stand-in and whose OK saves the account
    /// (options table) and the provider roster, which the form reads again when it next opens.
    /// </summary>
    public class HealthcodeJoinTests
    {
        /// <summary>
        /// Runs one statement on a connection of its own, opened and closed per call, so setup and
        /// cleanup do not depend on any connection the program holds.
        /// </summary>
        private static void Sql(string Text)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(Text, conn)) { conn.Open(); cmd.ExecuteNonQuery(); }
        }

        private static object Field(object o, string Name)
        {
            return o.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static void Call(object o, string Method)
        {
            // Calls a private click handler with null sender and null arguments, so the handler
            // must not read either.
            o.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, null });
        }

        [Fact]
        public void RibbonItemOpensSetupWhoseTestReachesHealthcodeAndOkSaves()
        {
            // GetTempFileName creates the file, and the next line deletes it. The roster cache
            // therefore starts absent, and the check on its contents can only pass if OK wrote it.
            HealthcodeProvider.ProviderCacheFile = Path.GetTempFileName();
            File.Delete(HealthcodeProvider.ProviderCacheFile);
            COLib.CO.ClinicID = 1;
            Sql("INSERT INTO staff (clinic_id, username, name, firstname, lastname, doctor) VALUES (1, 'HCD', 'Jane Doe', 'Jane', 'Doe', true)");
            string boxTitle = null, fault = null;
            int opened = 0, rosterOnReopen = -1;
            try
            {
                using (var hc = new ZalvaDorTests.SoapStandIn { Reply = "<HCWSResponse><result>0</result><payload><Insurers/></payload></HCWSResponse>" })
                using (var main = new frmMain())
                using (var boxes = new Timer { Interval = 50 })
                using (var timer = new Timer { Interval = 50 })
                {
                    // One timer answers the message boxes (a form another test left open is no box), the other
                    // works each opened setup form; after 30 s every modal form is cancelled so the click returns.
                    DateTime end = DateTime.Now.AddSeconds(30);
                    boxes.Tick += (s, e) =>
                    {
                        // After the deadline every modal form is cancelled. The click that opened
                        // it then returns, and the test fails on its asserts instead of hanging.
                        if (DateTime.Now > end)
                            Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel);
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box != null) { boxTitle = box.Text; box.Close(); }
                    };
                    timer.Tick += (s, e) =>
                    {
                        try
                        {
                            var setup = Application.OpenForms.OfType<frmHealthcodeSetup>().FirstOrDefault();
                            // Tag marks a setup form as already handled, so each opening is worked
                            // once while the timer keeps ticking.
                            if (setup == null || !setup.Visible || setup.Tag != null) return;
                            setup.Tag = ++opened;
                            if (opened == 1)
                            {
                                ((Control)Field(setup, "edUsername")).Text = "hcuser";
                                ((Control)Field(setup, "edPassword")).Text = "secret";
                                ((Control)Field(setup, "edSiteID")).Text = "SITE9";
                                // Test runs before OK, as a user would press them. The box Test
                                // raises runs its own message loop, and in that loop the other
                                // timer records its title and closes it.
                                Call(setup, "btTest_Click");
                                Call(setup, "btOK_Click");
                            }
                            else
                            {
                                rosterOnReopen = ((System.Data.DataTable)Field(setup, "m_tblProvider")).Rows.Count;
                                setup.Close();
                            }
                        }
                        catch (Exception ex) { fault = ex.ToString(); }
                    };
                    boxes.Start();
                    timer.Start();
                    // The asserts below run only after this call returns, that is, once the setup
                    // form has closed by OK or by the deadline.
                    main.FindRibbonItem("bbiHealthcodeManager").PerformClick();
                    Assert.Null(fault);
                    Assert.Equal(1, opened);
                    Assert.Equal("Settings Verified", boxTitle);
                    Assert.Contains("listInsurers", hc.Action);
                    // The credentials travel as XML escaped inside the SOAP body, hence the &lt;
                    // and &gt; in the expected text.
                    Assert.Contains("&lt;UserName&gt;hcuser&lt;/UserName&gt;", hc.Body);
                    Assert.Contains("&lt;SiteId&gt;SITE9&lt;/SiteId&gt;", hc.Body);

                    Assert.Equal("hcuser", COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('text') output", COLib.CO.GetOptionsID("HealthcodeUserName")));
                    Assert.Equal("SITE9", COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('text') output", COLib.CO.GetOptionsID("HealthcodeSiteID")));
                    // The cache line holds the staff row inserted above, as last name then first
                    // name.
                    Assert.Contains(";Doe Jane\"", File.ReadAllText(HealthcodeProvider.ProviderCacheFile));

                    // Opened again, the form reads the roster it saved (it looked for it in the wrong table).
                    main.FindRibbonItem("bbiHealthcodeManager").PerformClick();
                    Assert.Null(fault);
                    Assert.Equal(2, opened);
                    Assert.Equal(1, rosterOnReopen);

                }
            }
            finally
            {
                // Cleanup runs even when an assert fails. It removes the staff row, every
                // Healthcode option and the cache file, so a rerun starts from the same state.
                Sql("DELETE FROM staff WHERE username = 'HCD'");
                Sql("DELETE FROM options WHERE name LIKE 'Healthcode%'");
                File.Delete(HealthcodeProvider.ProviderCacheFile);
            }
        }
    }
}
