/*
 * Maps paths of up to three segments to controller, action and id, with missing parts defaulting
 * to Home, Index and no id, so "/" runs Home.Index.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace AramLeaderboardProject
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
