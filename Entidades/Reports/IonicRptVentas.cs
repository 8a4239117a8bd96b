/*
 * Report row for the sales of a product in a branch, with its group and decimal count, quantity,
 * price and subtotal.
 */
namespace Entidades.Reports
{
    public class IonicRptVentas : Entity
    {
        public string IdProducto { get; set; }
        public string Producto { get; set; }
        public string IdSucursal { get; set; }
        public string Grupo { get; set; }
        public decimal Nro { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Precio { get; set; }
        public decimal SubTotal { get; set; }
    }
}
