/*
 * Entity subclass for a PedidoMovil header. Its lines sit in collectionDetPedidosMobil, and
 * related objects sit in Cliente, Vendedor, Motivo and Transportista. Its money fields are decimal
 * while its lines keep double amounts, so totals built from lines need conversion.
 */
namespace Entidades.Distribucion
{
    public class PedidoMovil : Entity
    {
        public long IdPedido { get; set; }
        public string IdSucursal { get; set; }
        public string IdAlmacen { get; set; }
        public string IdVendedor { get; set; }
        public string IdCliente { get; set; }
        public long IdFactura { get; set; }
        public long IdDosificacion { get; set; }
        /// <summary>
        /// tipo and estado are long; IdMotivo is long, the same type as Motivo.IdMotivo.
        /// </summary>
        public long tipo { get; set; }
        public string Nit { get; set; }
        public string nombre { get; set; }
        public System.DateTime fecha { get; set; }
        /// <summary>
        /// NroDoc is int here but long in FacturaLocal and PagoCliente.
        /// </summary>
        public int NroDoc { get; set; }
        public decimal Monto { get; set; }
        public decimal Anticipo { get; set; }
        public decimal Descuento { get; set; }
        public decimal Saldo { get; set; }
        public string latitud { get; set; }
        public string longitud { get; set; }
        public long estado { get; set; }
        public long IdMotivo { get; set; }
        public string IdEnvio { get; set; }
        public string IdEntrega { get; set; }
        public string Descripcion { get; set; }
        public System.DateTime FecEnt { get; set; }
        /// <summary>
        /// Peso and Bulto are decimal while Volumen is double; DetPedidoMovil keeps all three as
        /// double.
        /// </summary>
        public decimal Peso { get; set; }
        public decimal Bulto { get; set; }
        public double Volumen { get; set; }
        public string IdTipoNota { get; set; }
        public string IdUsuario { get; set; }
        public string IdTipoVenta { get; set; }
        public string MotivoUsuario { get; set; }
        /// <summary>
        /// Cliente is typed as Entidades.Base.Clientes. Inside this namespace the unqualified
        /// DetPedidoMovil and Motivo names resolve to the Entidades.Distribucion classes, not the
        /// Base ones.
        /// </summary>
        public Entidades.Base.Clientes Cliente { get; set; }
        /// <summary>
        /// The collection and object properties stay null until assigned, so code walking them must
        /// check first.
        /// </summary>
        public System.Collections.Generic.List<DetPedidoMovil> collectionDetPedidosMobil { get; set; }
        public VendedorDistribucion Vendedor { get; set; }
        public Motivo Motivo { get; set; }
        public Transportista Transportista { get; set; }
    }
}
