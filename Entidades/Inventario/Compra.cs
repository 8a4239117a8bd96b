/*
 * Property holder for one purchase header. It carries the company, client, branch, warehouse,
 * user, purchase type and account ids, an int IdGestion and an int Estado, the exchange rate Tc,
 * decimal amounts and discount, a decimal NroDoc and a date.
 */
namespace Entidades.Inventario
{
    public class Compra : Entity
    {
        public long IdCompra { get; set; }
        public string IdEmpresa { get; set; }
        public string IdCliente { get; set; }
        public string IdSucursal { get; set; }
        public string Descripcion { get; set; }
        public decimal Tc { get; set; }
        public decimal MontoCompra { get; set; }
        public string IdUsuario { get; set; }
        public string IdTipoCompra { get; set; }
        public int IdGestion { get; set; }
        public string IdAlmacen { get; set; }
        public decimal MontoPagado { get; set; }
        public int Estado { get; set; }
        public System.DateTime Fecha { get; set; }
        public decimal NroDoc { get; set; }
        public string Doc { get; set; }
        public string IdCuenta { get; set; }
        public decimal Descuento { get; set; }
    }
}
