namespace Entidades.Distribucion
{
    /// <summary>Relations DetPedidoMovil loads: the product and its price type.</summary>
    public enum relDetPedidoMovil
    {
        Product,
        ListaPrecioProducto
    }
}
