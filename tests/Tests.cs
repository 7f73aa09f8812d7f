/*
 * Four tests request pages from the running site; the rest call the Riot and WhatIsMyMMR readers
 * and both ranking-file readers directly, or run the back-end exe under mono. Several rewrite
 * files in the Resources folder, the test base directory or temp folders, so they share on-disk
 * state.
 */
using AramLeaderboardProject.Controllers;
using AramLeaderboardProject.Data.Riot;
using AramLeaderboardProject.Data.WhatIsMyMMR;
using AramLeaderBoardProject.BackEnd;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Xunit;

namespace AramLeaderboardProject.Tests
{
    // Runs against the site and the stand-in that test.sh starts.
    public class Tests
    {
        /// <summary>
        /// Climbs four folders from the test binaries to where the project folders sit.
        /// </summary>
        private static readonly string Root = AppDomain.CurrentDomain.BaseDirectory + "/../../../../";

        /// <summary>
        /// Reads the body whatever the status, so error pages can be checked too.
        /// </summary>
        private static string Get(string path) => new HttpClient().GetAsync("http://127.0.0.1:8081" + path).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void LeaderboardShowsPlayersInFileOrderUnderTheHeaders()
        {
            // (?s) lets . span lines, so the pattern checks the headers, then Seed's row, then
            // Alpha, then Bravo, in that order.
            Assert.Matches("(?s)Summoner.*MatchMaking Rating.*Margin of error.*Latest update.*Seed.*2400.*40.*2020.*Alpha.*2100.*55.*Bravo", Get("/Home/Index"));
        }

        [Fact]
        public void AboutShowsTheAboutView()
        {
            Assert.Contains("<h2>About</h2>", Get("/Home/About"));
        }

        [Fact]
        public void AnErrorInAnActionShowsTheErrorView()
        {
            string file = Root + "AramLeaderboardProject/Resources/Ranking.xml", sample = File.ReadAllText(file);
            try
            {
                // An MMR that is not a number makes Index fail, which the assert expects to show
                // the error view.
                File.WriteAllText(file, sample.Replace("MMR=\"2100\"", "MMR=\"x\""));
                Assert.Contains("<h2>Error</h2>", Get("/"));
            }
            finally
            {
                // Restored in finally so a failed assert still leaves the sample for the other
                // tests.
                File.WriteAllText(file, sample);
            }
        }

        [Fact]
        public void ApiIsAnsweredByWebApi()
        {
            Assert.Contains("No HTTP resource was found", Get("/api/anything"));
        }

        [Fact]
        public void ReadLocalXmlReadsOnlyTheFirst500()
        {
            // Joined as ReadLocalXml joins it: the test domain's base directory has no trailing slash.
            string resources = Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Resources").FullName;
            // Writes 501 players named 1 to 501; a last name of 500 shows the 501st was dropped.
            new XElement("players", Enumerable.Range(1, 501).Select(i => new XElement("player",
                new XAttribute("name", i), new XAttribute("MMR", i), new XAttribute("ErrorMargin", 1), new XAttribute("Updated", DateTime.UtcNow))))
                .Save(resources + "/Ranking.xml");
            Assert.Equal("500", HomeController.ReadLocalXml().Last().Name);
        }

        [Fact]
        public void RiotApiGivesTheParticipantsOfTheSeedsAramGames()
        {
            var seed = new RiotAPI("EUW").GetPlayerMatchesAllPlayers("Seed", "EUW");
            // One string per match, with the participant names in response order and the matches
            // in match-list order.
            Assert.Equal(new[] { "Seed Alpha NoMmr", "Seed Bravo Alpha Odd" }, seed.Matches.Select(m => string.Join(" ", m.Participants.Select(p => p.Name))));
            Assert.Equal("acc-bravo", seed.Matches[1].Participants[1].AccountId);
        }

        [Fact]
        public void MmrApiReaderMapsTheAramEstimateAndAnUnknownNameGivesError()
        {
            var reader = new MmrApiReader();
            var seed = reader.GetPlayer("Seed");
            Assert.Equal(new object[] { "Seed", 2400, 40, new DateTime(2020, 4, 27, 10, 0, 0) }, new object[] { seed.Name, seed.MMR, seed.ErrorMargin, seed.LastUpdated });
            Assert.Equal("Error", reader.GetPlayer("Zed").Name);
        }

        [Fact]
        public void RankingRunWritesTheRankedPlayersThreeFoldersUp()
        {
            // The exe runs three folders below work, so its Ranking.xml lands in work itself.
            string work = Path.GetTempPath() + Guid.NewGuid(), cwd = Directory.CreateDirectory(work + "/a/b/c").FullName;
            File.WriteAllText(cwd + "/TempTop500.txt", "Nobody\nSeed\n");
            string exe = Root + "AramLeaderBoardProject.BackEnd/bin/Debug/net48/AramLeaderBoardProject.BackEnd.exe";
            Func<string> run = () =>
            {
                Process mono = Process.Start(new ProcessStartInfo("mono", exe) { WorkingDirectory = cwd, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
                // Closing input at once makes any console read return instead of waiting for
                // input.
                mono.StandardInput.Close();
                return mono.StandardOutput.ReadToEnd();
            };
            run();
            var players = XDocument.Load(work + "/Ranking.xml").Root.Elements().Select(e => string.Join(" ", e.Attributes().Select(a => a.Value)));
            // Attributes are name, rank, MMR, margin and UTC time; rank follows MMR, highest
            // first: 2600, 2400, 2100.
            Assert.Equal(new[] { "Bravo 1 2600 70 2020-04-25T08:15:00Z", "Seed 2 2400 40 2020-04-27T10:00:00Z", "Alpha 3 2100 55 2020-04-26T09:30:00Z" }, players);
            File.Delete(work + "/Ranking.xml");
            // A folder at the file's path makes the second run's save fail.
            Directory.CreateDirectory(work + "/Ranking.xml");
            Assert.Contains("Saving Ranking.xml failed", run());
        }

        [Fact]
        public void XmlResultReaderReadsThePlayersInFileOrder()
        {
            // Off Windows, C: is no drive, so this makes a folder of that name in the working
            // directory for the path below.
            Directory.CreateDirectory("C:");
            File.WriteAllText("C:/Ranking.xml", "<players><player name=\"B\" MMR=\"1\" /><player name=\"A\" MMR=\"2\" /></players>");
            // Players come back in file order, not sorted: B with 1 stays ahead of A with 2.
            Assert.Equal(new[] { "B 1", "A 2" }, XmlResultReader.ReadLocalXml().Select(p => p.Name + " " + p.MMR));
        }
    }
}
