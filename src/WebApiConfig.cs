/*
 * Maps Web API requests to the pattern api/{controller}/{id}; the id is optional, so both
 * api/values and api/values/5 match.
 */
using System.Web;
using System.Web.Http;

namespace MvcApplication1
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
