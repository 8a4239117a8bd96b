/*
 * Report row for one invoice: id, branch, date, Nit, name and a decimal net amount.
 */
namespace Entidades.Reports
{
    public class IonicRptFacturas : Entity
    {
        public long IdFactura { get; set; }
        public string IdSucursal { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Nit { get; set; }
        public string Nombre { get; set; }
        public decimal ImporteNeto { get; set; }
    }
}
