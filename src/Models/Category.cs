/*
 * Holds one catalogue category: an id, a name, a description and its product list, all readable
 * and writable through plain properties. The constructor sets all four values and checks none of
 * them.
 */
using System.Collections.Generic;
using System.Web;

namespace MvcApplication1.Models
{
    public class Category
    {
        private int _id;
        private string _name;
        private string _description;
        private List<Product> _products;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
            }
        }

        public List<Product> Products
        {
            get { return _products; }
            set
            {
                _products = value;
            }
        }

        /// <summary>
        /// The products list is stored by reference, so later changes to the caller's list show in
        /// Products; null is accepted as is.
        /// </summary>
        public Category( int id, string name, string description, List<Product> products)
        {
            Id = id;
            Name = name;
            Description = description;

            Products = products;
        }
    }
}
