/*
 * Exercises the running site over HTTP: the rendered home page, the JSON catalogue from
 * Home/GetData, its marked copy from Home/GetNewData, the error page for a GET of GetNewData, and
 * the Web API answer on api routes. Catalogue unwraps the JSON envelope that both data actions
 * share, and Names flattens the result for comparison.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MvcApplication1.Tests
{
    /// <summary>
    /// Runs against the site served on 127.0.0.1:8080 by "./serve.sh test".
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// One client is shared by every test, and relative URLs resolve against the base address,
        /// so the empty path is the site root.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { BaseAddress = new System.Uri( "http://127.0.0.1:8080/" ) };

        private static async Task<JArray> Catalogue( Task<HttpResponseMessage> request )
        {
            var response = await request;
            Assert.Equal( HttpStatusCode.OK, response.StatusCode );
            var body = JObject.Parse( await response.Content.ReadAsStringAsync( ) );
            Assert.True( (bool)body[ "success" ] );
            // The data field carries the catalogue as a JSON string rather than nested JSON, so it
            // is parsed a second time.
            return JArray.Parse( (string)body[ "data" ] );
        }

        /// <summary>
        /// Category names come first, then product names in category order; for example, X with
        /// product a and Y with products b and c gives X, Y, a, b, c.
        /// </summary>
        private static string[] Names( JArray categories )
        {
            return categories.Select( c => (string)c[ "Name" ] )
                .Concat( categories.SelectMany( c => c[ "Products" ] ).Select( p => (string)p[ "Name" ] ) ).ToArray( );
        }

        [Fact]
        public async Task IndexShowsCategoriesAndProducts( )
        {
            foreach ( var url in new[] { "", "Home/Index" } )
            {
                var response = await Client.GetAsync( url );
                var html = await response.Content.ReadAsStringAsync( );
                Assert.Equal( HttpStatusCode.OK, response.StatusCode );
                Assert.Contains( "<h2>Sea Food</h2>", html );
                Assert.Contains( "Dried food and bean curd", html );
                Assert.Contains( "Uncle Bob&#39;s Organic Dried Pears", html );
                Assert.Contains( "Oysters", html );
            }
        }

        [Fact]
        public async Task GetDataAnswersTheCatalogue( )
        {
            var categories = await Catalogue( Client.GetAsync( "Home/GetData" ) );
            Assert.Equal( new[] { "Beverages", "Produce", "Sea Food" }, categories.Select( c => (string)c[ "Name" ] ) );
            // Read across categories in order, the product ids must run from 1 to 12 with no gaps.
            Assert.Equal( Enumerable.Range( 1, 12 ), categories.SelectMany( c => c[ "Products" ] ).Select( p => (int)p[ "Id" ] ) );
        }

        [Fact]
        public async Task GetNewDataMarksNamesFromAFreshCatalogueEachTime( )
        {
            var fresh = Names( await Catalogue( Client.GetAsync( "Home/GetData" ) ) );
            var marked = new[] { "Beverages", "Produce", "Coca cola", "Tofu" };
            // Only these four names gain the suffix; for example, Tofu becomes "Tofu NEW" while
            // Sea Food stays unchanged.
            var expected = fresh.Select( n => marked.Contains( n ) ? n + " NEW" : n );
            // The second post checks that marks do not pile up: each name still carries one
            // suffix, never "Tofu NEW NEW".
            for ( var i = 0; i < 2; i++ )
            {
                Assert.Equal( expected, Names( await Catalogue( Client.PostAsync( "Home/GetNewData", null ) ) ) );
            }
        }

        [Fact]
        public async Task GetOfGetNewDataShowsTheErrorView( )
        {
            var response = await Client.GetAsync( "Home/GetNewData" );
            var html = await response.Content.ReadAsStringAsync( );
            Assert.Equal( HttpStatusCode.InternalServerError, response.StatusCode );
            Assert.Contains( "An error occurred while processing your request.", html );
            Assert.DoesNotContain( "Exception", html );
        }

        [Fact]
        public async Task ApiRouteIsAnsweredByWebApi( )
        {
            var response = await Client.GetAsync( "api/Home" );
            // Web API answers api/Home instead of the MVC route, with a JSON 404 whose Message
            // field carries the text.
            Assert.Equal( HttpStatusCode.NotFound, response.StatusCode );
            Assert.StartsWith( "No HTTP resource was found", (string)JObject.Parse( await response.Content.ReadAsStringAsync( ) )[ "Message" ] );
        }
    }
}
