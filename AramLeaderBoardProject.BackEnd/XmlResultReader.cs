using AramLeaderboardProject.Data.WhatIsMyMMR;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AramLeaderBoardProject.BackEnd
{
    public class XmlResultReader
    {
        /// <summary>
        /// Reads from a fixed root path rather than the folder the exporter writes to; only the
        /// first 500 elements are read.
        /// </summary>
        public static IEnumerable<Player> ReadLocalXml()
        {
            XDocument book = XDocument.Load(@"C:\Ranking.xml");
            var books = book.Root.Elements().Take(500);
            var players = new List<Player>();
            foreach (XElement xmlBook in books)
            {
                players.Add(new Player()
                {
                    MMR = int.Parse(xmlBook.Attribute("MMR").Value),
                    Name = xmlBook.Attribute("name").Value,
                });
            }
            return players;
        }
    }
}
