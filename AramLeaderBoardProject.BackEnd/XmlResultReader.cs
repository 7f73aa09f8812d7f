/*
 * Loads a saved ranking from a fixed path and keeps only the name and MMR of at most the first 500
 * player elements, in file order.
 */
using AramLeaderboardProject.Data.WhatIsMyMMR;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AramLeaderBoardProject.BackEnd
{
    public class XmlResultReader
    {
        public static IEnumerable<Player> ReadLocalXml()
        {
            XDocument doc = XDocument.Load(@"C:\Ranking.xml");
            var list = doc.Root.Elements().Take(500);
            var players = new List<Player>();
            foreach (XElement item in list)
            {
                players.Add(new Player()
                {
                    MMR = int.Parse(item.Attribute("MMR").Value),
                    Name = item.Attribute("name").Value,
                });
            }
            return players;
        }
    }
}
