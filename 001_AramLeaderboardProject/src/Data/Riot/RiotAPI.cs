using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;

namespace AramLeaderboardProject.Data.Riot
{
    public class RiotAPI
    {
        private const int AramQueue = 450;
        private readonly HttpClient client = new HttpClient();

        /// <summary>
        /// The region's host is the appSetting "RiotApiUrl.{region}"; the key is "RiotApiKey".
        /// </summary>
        public RiotAPI(string region)
        {
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["RiotApiUrl." + region]);
            client.DefaultRequestHeaders.Add("X-Riot-Token", ConfigurationManager.AppSettings["RiotApiKey"]);
        }

        /// <summary>
        /// The summoner with all its ARAM games, each with its participants. An unknown name or any
        /// other failed call throws.
        /// </summary>
        public Player GetPlayerMatchesAllPlayers(string name, string region)
        {
            JObject summoner = Get("lol/summoner/v4/summoners/by-name/" + Uri.EscapeDataString(name));
            JObject matchList = Get($"lol/match/v4/matchlists/by-account/{summoner["accountId"]}?queue={AramQueue}");
            return new Player
            {
                Name = (string)summoner["name"],
                AccountId = (string)summoner["accountId"],
                Matches = matchList["matches"].Select(m => new Match
                {
                    Participants = Get("lol/match/v4/matches/" + m["gameId"])["participantIdentities"]
                        .Select(p => new Player { Name = (string)p["player"]["summonerName"], AccountId = (string)p["player"]["accountId"] })
                        .ToList()
                }).ToList()
            };
        }

        private JObject Get(string path)
        {
            HttpResponseMessage response = client.GetAsync(path).Result;
            response.EnsureSuccessStatusCode();
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }
    }
}
