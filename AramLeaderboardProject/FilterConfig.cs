/*
 * Adds HandleErrorAttribute to every MVC action so unhandled exceptions render an error view.
 */
using System.Web;
using System.Web.Mvc;

namespace AramLeaderboardProject
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
