using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class SetDefaultMailAppTests
    {
        // Starts the program as a user would (under the test's Xvfb display) and reads back what it
        // wrote to Mono's registry store (/etc/mono/registry, ~/.mono/registry). A new name each run,
        // so values left by an earlier run can't pass.
        [Fact]
        public void RegistersTheAppAsMailHandler()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), app = "Test Mail" + id, cls = "TestMail" + id, cmd = "/usr/bin/testmail %1";
            // The build copies the referenced program here; Assembly.Location would be xunit's shadow copy.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetDefaultMailApp.exe");
            using (var p = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" /name:{app} /cmd:{cmd} /icon:/tmp/testmail.ico") { UseShellExecute = false }))
            {
                // A modal error box would keep it open: close it and fail.
                bool exited = p.WaitForExit(30000);
                if (!exited) p.Kill();
                Assert.True(exited, "SetDefaultMailApp did not finish (error box shown?)");
            }

            Assert.Equal(cls + ".EML", Registry.ClassesRoot.OpenSubKey(".eml").GetValue(null));
            Assert.Equal(cmd, Registry.ClassesRoot.OpenSubKey(cls + @".EML\Shell\Open\Command").GetValue(null));
            Assert.Equal("/tmp/testmail.ico", Registry.ClassesRoot.OpenSubKey(cls + @".EML\DefaultIcon").GetValue(null));
            Assert.Equal("", Registry.ClassesRoot.OpenSubKey(cls + ".URL.mailto").GetValue("URL Protocol"));
            Assert.Equal(cmd, Registry.ClassesRoot.OpenSubKey(@"mailto\shell\open\command").GetValue(null));
            Assert.Equal(cls + ".URL.mailto", Registry.LocalMachine.OpenSubKey($@"Software\Clients\Mail\{app}\Capabilities\UrlAssociations").GetValue("mailto"));
            Assert.Equal(app, Registry.LocalMachine.OpenSubKey(@"Software\Clients\Mail").GetValue(null));
            Assert.Equal($@"Software\Clients\Mail\{app}\Capabilities", Registry.LocalMachine.OpenSubKey(@"Software\RegisteredApplications").GetValue(app));
            Assert.Equal(cls + ".URL.mailto", Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\mailto\UserChoice").GetValue("Progid"));
        }
    }
}
