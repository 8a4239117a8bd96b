namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long ids and double Unidad, Descuento, Cantidad, Precio and SubTotal.
    /// Tipo and Estado are long here, while the Entidades.Distribucion class of the same name uses
    /// int and adds more fields.
    /// </summary>
    public class DetPedidoMovil : Entity
    {
        public long IdDetPedido { get; set; }
        public long IdPedido { get; set; }
        public string IdProducto { get; set; }
        public long IdTipo { get; set; }
        public double Unidad { get; set; }
        public double Descuento { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double SubTotal { get; set; }
        public long Tipo { get; set; }
        public long Estado { get; set; }
    }
}
