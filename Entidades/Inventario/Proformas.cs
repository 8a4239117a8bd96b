/*
 * Property holder for a proforma header: company, branch, client, seller, warehouse and user ids,
 * an int NroDoc, a decimal exchange rate Tc, and two dates, Fecha and Valido.
 */
namespace Entidades.Inventario
{
    public class Proformas : Entity
    {
        public long IdProforma { get; set; }
        public string IdEmpresa { get; set; }
        public string IdSucursal { get; set; }
        public System.DateTime Fecha { get; set; }
        public string IdCliente { get; set; }
        public string Descripcion { get; set; }
        public string IdUsuario { get; set; }
        public string Descargo { get; set; }
        public decimal Tc { get; set; }
        public string IdVendedor { get; set; }
        public int NroDoc { get; set; }
        public string IdAlmacen { get; set; }
        public System.DateTime Valido { get; set; }
    }
}
