using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Net.Http;

namespace AramLeaderboardProject.Data.WhatIsMyMMR
{
    public class MmrApiReader
    {
        private readonly HttpClient client = new HttpClient { BaseAddress = new Uri(ConfigurationManager.AppSettings["WhatIsMyMMRUrl"]) };

        /// <summary>
        /// The player's ARAM estimate. An error answer, or one without an ARAM estimate, gives a
        /// player named "Error".
        /// </summary>
        public Player GetPlayer(string name)
        {
            // An error answer may have a non-2xx status, so the body is read either way.
            string body = client.GetAsync("api/v1/summoner?name=" + Uri.EscapeDataString(name)).Result.Content.ReadAsStringAsync().Result;
            JToken aram = JObject.Parse(body)["ARAM"];
            if ((int?)aram?["avg"] == null)
            {
                return new Player { Name = "Error" };
            }

            return new Player
            {
                Name = name,
                MMR = (int)aram["avg"],
                ErrorMargin = (int)aram["err"],
                LastUpdated = DateTimeOffset.FromUnixTimeSeconds((long)aram["timestamp"]).UtcDateTime
            };
        }
    }
}
