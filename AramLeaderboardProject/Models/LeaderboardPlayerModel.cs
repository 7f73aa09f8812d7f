/*
 * Holds one leaderboard row for display. The DisplayName attributes supply the column labels the
 * view shows, and the static converters copy fields across from the player data type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AramLeaderboardProject.Models
{
    public class LeaderboardPlayerModel
    {
        [DisplayName("Summoner")]
        public string Name { get; set; }
        [DisplayName("MatchMaking Rating")]
        public int MMR { get; set; }
        [DisplayName("Margin of error")]
        public int ErrorMargin { get; set; }
        [DisplayName("Latest update")]
        public DateTime LastUpdated { get; set; }

        public static IEnumerable<LeaderboardPlayerModel> ConvertList(IEnumerable<Data.WhatIsMyMMR.Player> top500)
        {
            var result = new List<LeaderboardPlayerModel>();
            // ToList enumerates the input once and keeps its order. An empty input gives an empty
            // list, while a null input throws.
            top500.ToList().ForEach(x => result.Add(Convert(x)));
            return result;
        }

        /// <summary>
        /// Copies only the four displayed fields.
        /// </summary>
        public static LeaderboardPlayerModel Convert(Data.WhatIsMyMMR.Player p)
        {
            return new LeaderboardPlayerModel()
            {
                Name = p.Name,
                MMR = p.MMR,
                ErrorMargin = p.ErrorMargin,
                LastUpdated = p.LastUpdated,
            };
        }
    }
}
