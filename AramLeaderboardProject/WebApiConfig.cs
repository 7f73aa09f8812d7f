/*
 * Sets up Web API routing, mapping attribute routes first and then a conventional
 * api/{controller}/{id} route in which id may be left out.
 */
using System.Web.Http;

namespace AramLeaderboardProject
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
