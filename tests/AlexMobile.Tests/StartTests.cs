using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The start, as a user runs it: the org stand-in, then the program (stubs/AndroidHost) in its own
    // process (the app's statics stay out of this one), driven through its standard input.
    public class StartTests
    {
        [Fact]
        public void StartShowsTheGuestHomeAndTheGuestMenu()
        {
            string files = Path.Combine(Path.GetTempPath(), "alex-start-" + Guid.NewGuid().ToString("N"));
            using (var org = new OrgServer(0).Start())
            using (var program = new RunningProgram(org.Url, files))
            {
                // No stored user: the guest API user signs in through the org and Home shows the custom settings' text.
                string home = program.WaitFor("Order cylinders, track them and see their history.");
                Assert.Contains("Order cylinders, track them and see their history.", home);

                program.Send("menu");
                string menu = program.WaitFor("Home", "Scan", "Store Locator", "Questions", "Login");
                foreach (string entry in new[] { "Home", "Scan", "Store Locator", "Questions", "Login" })
                    Assert.Contains(entry, menu);
                Assert.DoesNotContain("Log Out", menu);

                program.Send("quit");
                Assert.True(program.Ended(10000));
            }
            Directory.Delete(files, true);
        }

        [Fact]
        public void ALinkWithoutTheCartFlagStartsAtHome()
        {
            RunningProgram.Run((org, program) =>
                Assert.Contains("Order cylinders, track them and see their history.", program.WaitFor("Order cylinders, track them and see their history.")),
                null, "--data=alexmobile://open?siteId=a01000000000001AAA");
        }
    }
}
