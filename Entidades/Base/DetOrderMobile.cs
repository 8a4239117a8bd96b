/*
 * Entity subclass with long IdDetPedidoMobil and IdPedido, a string IdProducto, and decimal
 * Cantidad and Precio.
 */
namespace Entidades.Base
{
    public class DetOrderMobile : Entity
    {
        public long IdDetPedidoMobil { get; set; }
        public long IdPedido { get; set; }
        public string IdProducto { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Precio { get; set; }
        /// <summary>
        /// SubTotal is double, so assigning it from decimal arithmetic on Precio and Cantidad needs
        /// an explicit conversion.
        /// </summary>
        public double SubTotal { get; set; }
    }
}
