/*
 * A summoner; only the looked-up one gets Matches, while participants leave it null.
 */
using System.Collections.Generic;

namespace AramLeaderboardProject.Data.Riot
{
    public class Player
    {
        public string Name { get; set; }
        public string AccountId { get; set; }
        public List<Match> Matches { get; set; }
    }
}
