using System;
using System.IO;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The account jobs (issue 7) from the program's start: sign-in, sign-up, log out, Home, My Preferences, Call,
    // Store Locator, the version prompt, the language and usage tracking.
    public class AccountJobsTests
    {
        const string Home = "Order cylinders, track them and see their history.";

        static void Run(Action<OrgServer, RunningProgram> job, string language = "en")
        {
            string files = Path.Combine(Path.GetTempPath(), "alex-account-" + Guid.NewGuid().ToString("N"));
            using (var org = new OrgServer(0).Start())
            using (var program = new RunningProgram(org.Url, files))
            {
                job(org, program);
                program.Send("quit");
                program.Ended(10000);
            }
            Directory.Delete(files, true);
        }

        [Fact]
        public void LogInRebuildsTheMenuForTheRoleAndAWrongPasswordStaysOnTheForm()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.Send("menu");
                program.Send("tap Login");
                program.WaitFor("[Log In]");
                program.Send("type Username jane.miller@northwind.example");
                program.Send("type Password wrong");
                program.Send("tap Log In");
                string form = program.WaitFor("Please check your username and password.");
                Assert.Contains("[Log In]", form);

                program.Send("type Password EndUser1");
                program.Send("tap Log In");
                program.Send("menu");
                string menu = program.WaitFor("Logged in as", "Jane Miller");
                Assert.Contains("Multi-scan", menu);
                Assert.Contains("Log Out", menu);
            });
        }

        [Theory]
        [InlineData("luc.gagnon@depot-laval.example", "Clerk1", "Connecté comme", "Rapport de Ventes au dépôt")]
        [InlineData("priya.shah@alexgas.example", "Esr1", "Logged in as", "Pick-up/Deliver")]
        public void TheDepotClerkAndTheEsrGetTheirMenus(string username, string password, string loggedInAs, string entry)
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                Assert.Contains(entry, program.SignIn(username, password, loggedInAs));
            });
        }
    }
}
