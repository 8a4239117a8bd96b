namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with string ids including IdComanda and IdAlmacen, double PrecioVenta and
    /// PrecioCosto, an Impresora string, and FechaSync, ObservacionSync and IdUsuarioSync.
    /// </summary>
    public class ProductLocal : Entity
    {
        public string IdProducto { get; set; }
        public string IdSucursal { get; set; }
        public string IdGrupo { get; set; }
        /// <summary>
        /// IdComanda and Impresora are strings, like the fields of the same names in ComandaLocal.
        /// </summary>
        public string IdComanda { get; set; }
        public string IdAlmacen { get; set; }
        public string Descripcion { get; set; }
        public double PrecioVenta { get; set; }
        public double PrecioCosto { get; set; }
        public int Estado { get; set; }
        public string Impresora { get; set; }
        public string Foto { get; set; }
        public System.DateTime FechaSync { get; set; }
        public string ObservacionSync { get; set; }
        public string IdUsuarioSync { get; set; }
    }
}
