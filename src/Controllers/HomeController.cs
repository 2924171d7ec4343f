/*
 * Builds a fixed in-memory catalogue of three categories with four products each, and serves it as
 * an MVC view and as JSON. The constructor fills the list. The actions then read that list from
 * the same controller instance. GetData returns the list unchanged, while GetNewData first appends
 * " NEW" to some names.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using MvcApplication1.Models;
using Newtonsoft.Json;

namespace MvcApplication1.Controllers
{
    public class HomeController : Controller
    {
        private List<Category> _categories;

        private List<Category> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
            }
        }

        public HomeController( )
        {
            Categories = new List<Category>( );

            // Each product's first argument repeats the id of the category it is added to, here 1.
            var productsBeverages = new List<Product>
            {
                new Product( 1, 1, "Coca cola" ),
                new Product( 1, 2, "Pepsi" ),
                new Product( 1, 3, "Fanta" ),
                new Product( 1, 4, "Nestea" ),
            };

            Categories.Add( new Category( 1, "Beverages", "Soft drinks, coffees, teas, beers and ales", productsBeverages ) );

            var productsDried = new List<Product>
            {
                new Product( 2, 5, "Uncle Bob's Organic Dried Pears" ),
                new Product( 2, 6, "Tofu" ),
                new Product( 2, 7, "Manjimup Dried Apples" ),
                new Product( 2, 8, "Longlife Tofu" ),
            };
            Categories.Add( new Category( 2, "Produce", "Dried food and bean curd", productsDried ) );

            var productsSeaFood = new List<Product>
            {
                new Product( 3, 9, "Salmon" ),
                new Product( 3, 10, "Tuna" ),
                new Product( 3, 11, "Nori" ),
                new Product( 3, 12, "Oysters" ),
            };
            Categories.Add( new Category( 3, "Sea Food", "Seaweed and fish", productsSeaFood ) );
        }

        public ActionResult Index( )
        {
            // Passes the category list as the model of the default Index view.
            return View( Categories );
        }

        public ActionResult GetData( )
        {
            // The data field holds the categories as a JSON string, so the client must parse data
            // a second time; AllowGet lets GET requests receive it.
            return Json( new { success = true, data = JsonConvert.SerializeObject( Categories ) }, JsonRequestBehavior.AllowGet );
        }


        public ActionResult GetNewData( )
        {
            // The fixed indexes need at least two categories, the second with two products; with
            // the constructor's data, "Beverages" becomes "Beverages NEW", "Coca cola" becomes
            // "Coca cola NEW" and "Tofu" becomes "Tofu NEW".
            Categories[ 0 ].Name += " NEW";
            Categories[ 1 ].Name += " NEW";

            Categories[ 0 ].Products[ 0 ].Name += " NEW";
            Categories[ 1 ].Products[ 1 ].Name += " NEW";

            // Without AllowGet, the JsonResult rejects GET requests, so this action answers only
            // other methods such as POST.
            return Json( new { success = true, data = JsonConvert.SerializeObject( Categories ) } );
        }
    }
}
