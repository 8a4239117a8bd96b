/*
 * Five relation names with no explicit values, so in order they take the values 0 to 4.
 */
namespace Entidades.Distribucion
{
    /// <summary>Relations PedidoMovil loads.</summary>
    public enum relPedidoMovil
    {
        Cliente,
        Vendedor,
        Motivo,
        Transportista,
        DetPedidoMovil
    }
}
