/*
 * Serves the leaderboard page by loading up to 500 player records from an XML file under the
 * application's base directory, mapping each one to a display model and passing the list to the
 * view. Index calls ReadLocalXml on every request, so the file is read again each time and edits
 * to it show up without a restart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace AramLeaderboardProject.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            IEnumerable<Data.WhatIsMyMMR.Player> Players = ReadLocalXml();

            List<Models.LeaderboardPlayerModel> Top500 = Models.LeaderboardPlayerModel.ConvertList(Players).ToList();

            return View(Top500);
        }

        public ActionResult About()
        {
            return View();
        }

        public static IEnumerable<Data.WhatIsMyMMR.Player> ReadLocalXml()
        {
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + @"Resources\Ranking.xml");
            // Take(500) keeps the first 500 child elements in document order, so the ranking order
            // comes from the file itself and nothing here sorts it.
            IEnumerable<System.Xml.Linq.XElement> list = doc.Root.Elements().Take(500);
            List<Data.WhatIsMyMMR.Player> result = new List<Data.WhatIsMyMMR.Player>();

            foreach (System.Xml.Linq.XElement item in list)
            {
                // Each element needs MMR, name, ErrorMargin and Updated attributes; a missing
                // attribute or a malformed value throws and fails the whole page.
                result.Add(new Data.WhatIsMyMMR.Player
                {
                    MMR = int.Parse(item.Attribute("MMR").Value),
                    Name = item.Attribute("name").Value,
                    ErrorMargin = int.Parse(item.Attribute("ErrorMargin").Value),
                    LastUpdated = (System.DateTime)item.Attribute("Updated")
                });
            }

            return result;
        }
    }
}
