/*
 * Report row for a product in a warehouse, with its group and name and decimal available quantity,
 * cost and sale price.
 */
namespace Entidades.Reports
{
    public class IonicRptInventario : Entity
    {
        public string IdAlmacen { get; set; }
        public string IdProducto { get; set; }
        public string IdGrupo { get; set; }
        public string Producto { get; set; }
        public decimal Dispone { get; set; }
        public decimal Costo { get; set; }
        public decimal Venta { get; set; }
    }
}
