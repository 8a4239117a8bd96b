namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with an int IdPedido, string TipoPago, Cliente and Direccion, FechaPedido
    /// and FechaPago, a decimal Total and an int Estado.
    /// </summary>
    public class OrderMobile : Entity
    {
        public int IdPedido { get; set; }
        public string TipoPago { get; set; }
        public System.DateTime FechaPedido { get; set; }
        public System.DateTime FechaPago { get; set; }
        public decimal Total { get; set; }
        public string Cliente { get; set; }
        public string Direccion { get; set; }
        /// <summary>
        /// Latitud and Longitud are double here but strings in Clientes and Customer, so copying
        /// between them needs parsing or formatting.
        /// </summary>
        public double Latitud { get; set; }
        public double Longitud { get; set; }
        public int Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
    }
}
