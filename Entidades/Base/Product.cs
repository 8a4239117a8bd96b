namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with string IdProducto, IdGrupo, IdMedida and IdSubGrupo, two descriptions,
    /// double precioCosto, precioVenta and disponibilidad, an int estado and a Foto string.
    /// </summary>
    public class Product : Entity
    {
        /// <summary>
        /// Entidades.Distribucion.DetPedidoMovil holds one of these in its product property.
        /// </summary>
        public string IdProducto { get; set; }
        public string IdGrupo { get; set; }
        public string IdMedida { get; set; }
        public string IdSubGrupo { get; set; }
        public string descripcion { get; set; }
        public string descripcion2 { get; set; }
        public double precioCosto { get; set; }
        public double precioVenta { get; set; }
        public int estado { get; set; }
        public double disponibilidad { get; set; }
        public string Foto { get; set; }
    }
}
