/*
 * Runs Program.Main against temporary stub folders with a line fed on standard input, then checks
 * the console output, the chat.txt lines and steam_appid.txt.
 */
using System;
using System.IO;
using Xunit;

namespace Steam4Test.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void SendsTheLineToEachImmediateFriend()
        {
            string steam = Directory.CreateTempSubdirectory().FullName;
            string work = Directory.CreateTempSubdirectory().FullName;
            // Flags 4 and 12 both contain bit 4, so only Ann Lee and Cy are immediate friends, and
            // Bob with flag 1 is skipped.
            File.WriteAllLines(Path.Combine(steam, "friends.txt"), new[] { "11 4 Ann Lee", "12 1 Bob", "13 12 Cy" });
            Environment.SetEnvironmentVariable("STEAM_STUB_DIR", steam);
            // steam_appid.txt is expected in this directory.
            Directory.SetCurrentDirectory(work);
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader("Café at 8\n\n"));

            Program.Main();

            string n = Environment.NewLine;
            Assert.Contains("Ann Lee" + n + "Sent[X]" + n + "Cy" + n + "Sent[X]" + n + "You sent 2 people a message saying: Café at 8 ", output.ToString());
            // The stub sends messages as ASCII, so é arrives as ?.
            Assert.Equal(new[] { "11 1 Caf? at 8", "13 1 Caf? at 8" }, File.ReadAllLines(Path.Combine(steam, "chat.txt")));
            Assert.Equal("YOUR_STEAM_APP_ID", File.ReadAllText(Path.Combine(work, "steam_appid.txt")));
        }
    }
}
