/*
 * Report row with a product id and name, a decimal price and an integer quantity.
 */
namespace Entidades.Reports
{
    public class CantVentas : Entity
    {
        public string IdProducto { get; set; }
        public string NombreProduct { get; set; }
        public decimal PrecioProduct { get; set; }
        public int Cantidad { get; set; }
    }
}
