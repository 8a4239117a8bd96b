/*
 * Report row for purchases: one product line of a purchase, with its date, warehouse, supplier id
 * and name, group, and decimal quantity, cost and subtotal.
 */
namespace Entidades.Reports
{
    public class IonicRptCompras : Entity
    {
        public System.DateTime Fecha { get; set; }
        public long IdCompra { get; set; }
        public string IdAlmacen { get; set; }
        public string IdProveedor { get; set; }
        public string Proveedor { get; set; }
        public string IdGrupo { get; set; }
        public string Producto { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Costo { get; set; }
        public decimal SubTotal { get; set; }
    }
}
