/*
 * Property holder for one purchase line tied to IdCompra, with decimal quantity, sale price,
 * discount and subtotal.
 */
namespace Entidades.Inventario
{
    public class DetailCompras : Entity
    {
        public long IdDetCompra { get; set; }
        public long IdCompra { get; set; }
        public string IdProducto { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Venta { get; set; }
        public string Descripcion { get; set; }
        public decimal Descuento { get; set; }
    }
}
