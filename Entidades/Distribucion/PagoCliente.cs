/*
 * Entity subclass with long IdPago, IdVenta, NroDoc, Numero and Estado, a string IdCodigo, a Fecha
 * and Descripcion, a double Monto, and string IdUsuario and TipoPago.
 */
namespace Entidades.Distribucion
{
    public class PagoCliente : Entity
    {
        public long IdPago { get; set; }
        public string IdCodigo { get; set; }
        public long IdVenta { get; set; }
        public long NroDoc { get; set; }
        public long Numero { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Descripcion { get; set; }
        public double Monto { get; set; }
        public long Estado { get; set; }
        public string IdUsuario { get; set; }
        public string TipoPago { get; set; }
    }
}
