namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with int idTipo, string idAlmacen and idProducto, decimal cantidad, precio,
    /// costo and factorA to factorC, and int estado and tipo.
    /// </summary>
    public class ListaPrecioProducto : Entity
    {
        public int idTipo { get; set; }
        public string idAlmacen { get; set; }
        public string idProducto { get; set; }
        public string descripcion { get; set; }
        public decimal cantidad { get; set; }
        public decimal precio { get; set; }
        public decimal costo { get; set; }
        public int estado { get; set; }
        public int tipo { get; set; }
        public decimal factorA { get; set; }
        public decimal factorB { get; set; }
        /// <summary>
        /// Entidades.Distribucion.DetPedidoMovil holds one of these in its priceListProduct
        /// property.
        /// </summary>
        public decimal factorC { get; set; }
    }
}
