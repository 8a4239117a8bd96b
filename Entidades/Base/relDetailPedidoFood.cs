namespace Entidades.Base
{
    /// <summary>Relations DetPedidoFood loads: the product and the kitchen notification of a line.</summary>
    public enum relDetailPedidoFood
    {
        Product,
        NotificacionLocal
    }
}
