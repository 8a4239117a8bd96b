/*
 * Entity subclass for entries in PedidoMovil's collectionDetPedidosMobil. It repeats the Base
 * class of the same name with int Tipo and Estado, and adds Costo, Entregado, Volumen, Peso and
 * Bulto. It also carries a Base Product and a ListaPrecioProducto.
 */
namespace Entidades.Distribucion
{
    public class DetPedidoMovil : Entity
    {
        public long IdDetPedido { get; set; }
        public long IdPedido { get; set; }
        public string IdProducto { get; set; }
        public long IdTipo { get; set; }
        public double Unidad { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double Descuento { get; set; }
        public double SubTotal { get; set; }
        /// <summary>
        /// Tipo and Estado are int here but long in Entidades.Base.DetPedidoMovil.
        /// </summary>
        public int Tipo { get; set; }
        public int Estado { get; set; }
        public double Costo { get; set; }
        public double Entregado { get; set; }
        public double Volumen { get; set; }
        public double Peso { get; set; }
        public double Bulto { get; set; }
        /// <summary>
        /// product and priceListProduct are written fully qualified and stay null until assigned,
        /// so reading their members needs a null check.
        /// </summary>
        public Entidades.Base.Product product { get; set; }
        public Entidades.Base.ListaPrecioProducto priceListProduct { get; set; }
    }
}
