/*
 * A player's ARAM rating estimate, its error margin and its last update time in UTC.
 */
using System;

namespace AramLeaderboardProject.Data.WhatIsMyMMR
{
    public class Player
    {
        public string Name { get; set; }
        public int MMR { get; set; }
        public int ErrorMargin { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
