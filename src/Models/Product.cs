/*
 * Holds one catalogue item with its own id, a name and the id of the category it belongs to.
 */
using System.Web;

namespace MvcApplication1.Models
{
    public class Product
    {
        private int _categoryId;
        private int _id;
        private string _name;

        public int CategoryId
        {
            get { return _categoryId; }
            set
            {
                _categoryId = value;
            }
        }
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

        /// <summary>
        /// The constructor takes the category id first and the product id second; nothing here
        /// checks that catId matches any existing category.
        /// </summary>
        public Product( int catId, int id, string name )
        {
            CategoryId = catId;
            Id = id;
            Name = name;
        }
    }
}
