namespace Entidades.Base
{
    /// <summary>Relations PedidoFood loads: its order lines.</summary>
    public enum relPedidoFood
    {
        const_detpedidofood_object
    }
}
