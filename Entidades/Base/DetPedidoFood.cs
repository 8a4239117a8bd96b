namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass for one entry in a PedidoFood's CollectionDetailOrder list. Besides double
    /// amounts and the Inicio, Fin and Entrega DateTimes, it carries a ProductLocal and a
    /// NotificacionLocal object.
    /// </summary>
    public class DetPedidoFood : Entity
    {
        public long IdDetPedido { get; set; }
        public long IdPedido { get; set; }
        public string IdProducto { get; set; }
        public string Descripcion { get; set; }
        public double Costo { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double SubTotal { get; set; }
        public int Estado { get; set; }
        public int Tipo { get; set; }
        public System.DateTime Inicio { get; set; }
        public System.DateTime Fin { get; set; }
        public System.DateTime Entrega { get; set; }
        /// <summary>
        /// Comanda is int and IdDetPedido long, the same types PedidosProductosCocina uses.
        /// </summary>
        public int Comanda { get; set; }
        public string IdSucursal { get; set; }
        /// <summary>
        /// Product and NotificacionLocal stay null until assigned, so reading their members needs a
        /// null check.
        /// </summary>
        public ProductLocal Product { get; set; }
        public NotificacionLocal NotificacionLocal { get; set; }
    }
}
