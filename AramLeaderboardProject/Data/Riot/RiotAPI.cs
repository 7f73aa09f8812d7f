/*
 * Fetches a summoner and the participants of each of its ARAM games from the Riot API, over one
 * HttpClient whose base address and key header come from app settings for the chosen region.
 * GetPlayerMatchesAllPlayers sends one request for the summoner, one for its match list, then one
 * more per match, all through Get. Get blocks on each call and throws on any non-success status.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;

namespace AramLeaderboardProject.Data.Riot
{
    public class RiotAPI
    {
        private readonly HttpClient client = new HttpClient();

        /// <summary>
        /// The region picks the setting key, so "EUW" reads RiotApiUrl.EUW; the token header then
        /// goes on every request this client sends.
        /// </summary>
        public RiotAPI(string region)
        {
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["RiotApiUrl." + region]);
            client.DefaultRequestHeaders.Add("X-Riot-Token", ConfigurationManager.AppSettings["RiotApiKey"]);
        }

        /// <summary>
        /// The summoner with its ARAM games (queue 450), each with its participants. An unknown
        /// name throws.
        /// </summary>
        public Player GetPlayerMatchesAllPlayers(string name, string region)
        {
            JObject summoner = Get("lol/summoner/v4/summoners/by-name/" + Uri.EscapeDataString(name));
            return new Player
            {
                Name = (string)summoner["name"],
                AccountId = (string)summoner["accountId"],
                Matches = Get($"lol/match/v4/matchlists/by-account/{summoner["accountId"]}?queue=450")["matches"].Select(m => new Match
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
