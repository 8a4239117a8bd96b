namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass held by DetPedidoFood. It has long IdPedido and IdDetPedido, a string
    /// IdProducto and three nullable timestamps.
    /// </summary>
    public class NotificacionLocal : Entity
    {
        public int IdNotificacionLocal { get; set; }
        public string Tipo { get; set; }
        public string Descripcion { get; set; }
        public int Estado { get; set; }
        public long IdPedido { get; set; }
        public long IdDetPedido { get; set; }
        public string IdProducto { get; set; }
        /// <summary>
        /// Registrado, Leido and Entregado are nullable and may each be left null. IdFecha is not
        /// nullable and defaults to DateTime.MinValue when unset.
        /// </summary>
        public System.DateTime? Registrado { get; set; }
        public System.DateTime? Leido { get; set; }
        public System.DateTime? Entregado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
    }
}
