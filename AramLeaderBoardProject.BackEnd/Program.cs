/*
 * Builds an MMR leaderboard from a list of seed names. For each seed, it collects the distinct
 * participants of that seed's matches through the Riot API wrapper, then looks up the MMR of each
 * participant not already seen. The results are sorted by descending MMR and saved as XML. Main
 * owns two lists shared across all seeds: UniquePlayers holds the Riot players already looked up,
 * and mmrPlayers holds their lookup results.
 */
using AramLeaderboardProject.Data.Riot;
using AramLeaderboardProject.Data.WhatIsMyMMR;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Player = AramLeaderboardProject.Data.Riot.Player;

namespace AramLeaderBoardProject.BackEnd
{
    class Program
    {
        static void Main(string[] args)
        {
            // Seed names are one per line, with CRLF or LF line endings.
            var baseNames = new List<string>(new StreamReader("TempTop500.txt", Encoding.UTF8).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            var euw = new RiotAPI("EUW");
            var mmrApiReader = new MmrApiReader();
            var UniquePlayers = new List<Player>();
            var mmrPlayers = new List<AramLeaderboardProject.Data.WhatIsMyMMR.Player>();
            for (int j = 0; j < baseNames.Count; j++)
            {
                try
                {
                    // Players already looked up through an earlier seed are skipped by exact,
                    // case-sensitive Name match. Within one seed, duplicates were already removed
                    // by AccountId.
                    var newPlayers = GetPlayersFromBasePlayer(euw, baseNames[j]).Where(x => !UniquePlayers.Select(y => y.Name).Contains(x.Name)).ToList();
                    GetMMRPlayersFromRiotPlayers(mmrApiReader, newPlayers, UniquePlayers, mmrPlayers);
                }
                catch (Exception)
                {
                    // An exception abandons the rest of this seed only. Players looked up before
                    // it stay in both lists, because each one is added as soon as its lookup
                    // returns.
                    continue;
                }
            }
            Console.WriteLine($"{UniquePlayers.Count()} unique players found.");
            Console.WriteLine("Done");
            Console.WriteLine("\n\nPrinting results:");
            // Results named "Error" are dropped before sorting, so they never receive a rank.
            mmrPlayers.RemoveAll(x => x.Name == "Error");
            // The sort is stable, so players with equal MMR keep their lookup order.
            mmrPlayers = mmrPlayers.OrderByDescending(x => x.MMR).ToList();
            try
            {
                ExportToXml(mmrPlayers);
            }
            catch (Exception e) { Console.WriteLine($"Saving Ranking.xml failed: {e.Message}"); }

            Console.ReadLine();
        }

        /// <summary>
        /// The third parameter is the caller's list of seen players. Each new player gets exactly
        /// one lookup, appended to players, and is then added to seenPlayers, so the two lists grow
        /// in step. The progress counter is zero-based: the first of 40 prints 0/40.
        /// </summary>
        private static void GetMMRPlayersFromRiotPlayers(MmrApiReader mmrApiReader, List<Player> UniquePlayers, List<Player> seenPlayers, List<AramLeaderboardProject.Data.WhatIsMyMMR.Player> players)
        {
            for (int i = 0; i < UniquePlayers.Count; i++)
            {
                Console.WriteLine($"Getting MMR from {UniquePlayers[i].Name} - {i}/{UniquePlayers.Count}");
                players.Add(mmrApiReader.GetPlayer(UniquePlayers[i].Name));
                seenPlayers.Add(UniquePlayers[i]);
            }
        }

        /// <summary>
        /// Keeps the first occurrence of each AccountId across all of this seed's matches. The
        /// rescan for each participant makes this quadratic in the participant count.
        /// </summary>
        private static List<Player> GetPlayersFromBasePlayer(RiotAPI euw, string name)
        {
            Console.WriteLine($"Retrieving all player from all matches from {name}");
            var summoner = euw.GetPlayerMatchesAllPlayers(name, "EUW");
            Console.WriteLine($"Retrieving all player from all matches from {name} - done");

            var UniquePlayers = new List<Player>();
            foreach (var match in summoner.Matches)
            {
                foreach (var player in match.Participants)
                {
                    if (!UniquePlayers.Select(x => x.AccountId).ToList().Contains(player.AccountId))
                    {
                        UniquePlayers.Add(player);
                    }
                }
            }

            return UniquePlayers;
        }

        private static void ExportToXml(List<AramLeaderboardProject.Data.WhatIsMyMMR.Player> mmrPlayers)
        {
            XDocument xDocument = new XDocument();
            XElement productElement = new XElement("players");
            for (int i = 0; i < mmrPlayers.Count; i++)
            {
                Console.WriteLine($"{i+1}\t\t\t{mmrPlayers[i].Name}\t\t\t{mmrPlayers[i].MMR}");
                // Ranking is the position plus one, so the list must already be sorted. Ties still
                // get distinct ranks.
                XElement element = new XElement("player",
                    new XAttribute("name", mmrPlayers[i].Name),
                    new XAttribute("Ranking", i+1),
                    new XAttribute("MMR", mmrPlayers[i].MMR),
                    new XAttribute("ErrorMargin", mmrPlayers[i].ErrorMargin),
                    new XAttribute("Updated", mmrPlayers[i].LastUpdated));
                productElement.Add(element);
            }
            xDocument.Add(productElement);
            // Written three directory levels above the current working directory, replacing any
            // existing file.
            xDocument.Save(System.IO.Path.GetFullPath(System.IO.Path.Combine(Environment.CurrentDirectory, @"..\..\..\", @"Ranking.xml")));
        }
    }
}
