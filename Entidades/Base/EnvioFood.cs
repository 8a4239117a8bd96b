namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with int IdEnvio and IdPedido, string IdSucursal, IdCliente, IdVendedor and
    /// IdUsuario, and double pagar, pagado and devuelto.
    /// </summary>
    public class EnvioFood : Entity
    {
        public int IdEnvio { get; set; }
        /// <summary>
        /// IdPedido is int here while PedidoFood.IdPedido is long, so assigning from that class
        /// needs a narrowing cast.
        /// </summary>
        public int IdPedido { get; set; }
        public string IdSucursal { get; set; }
        public string IdCliente { get; set; }
        public string IdVendedor { get; set; }
        public System.DateTime fecha { get; set; }
        public double pagar { get; set; }
        public double pagado { get; set; }
        public double devuelto { get; set; }
        public int Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
    }
}
