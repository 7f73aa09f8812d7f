/*
 * One game, holding the players who took part in it.
 */
using System.Collections.Generic;

namespace AramLeaderboardProject.Data.Riot
{
    public class Match
    {
        public List<Player> Participants { get; set; }
    }
}
