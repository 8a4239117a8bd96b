namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass pairing a long IdDetPedido with an int Comanda.
    /// </summary>
    public class PedidosProductosCocina : Entity
    {
        public long IdDetPedido { get; set; }
        public int Comanda { get; set; }
    }
}
