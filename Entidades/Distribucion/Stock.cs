/*
 * Property holder for one product's stock in a warehouse, with the warehouse name and a double
 * quantity.
 */
namespace Entidades.Distribucion
{
    public class Stock : Entity
    {
        public string IdAlmacen { get; set; }
        public string nombre { get; set; }
        public string IdProducto { get; set; }
        public double stock { get; set; }
    }
}
