namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass for a PedidoFood header with Nit, Nombre, a Fecha, a double Monto and an int
    /// Estado. Its lines sit in CollectionDetailOrder.
    /// </summary>
    public class PedidoFood : Entity
    {
        public long IdPedido { get; set; }
        public string Nit { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public System.DateTime Fecha { get; set; }
        public double Monto { get; set; }
        public int Estado { get; set; }
        public string IdVendedor { get; set; }
        public string IdUsuario { get; set; }
        /// <summary>
        /// CollectionDetailOrder is null until a list is assigned, so adding lines first needs one
        /// created.
        /// </summary>
        public System.Collections.Generic.List<DetPedidoFood> CollectionDetailOrder { get; set; }
    }
}
