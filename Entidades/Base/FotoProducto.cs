namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass keyed by a string id, linking a string idProducto to a foto string with a
    /// descripcion and a long estado.
    /// </summary>
    public class FotoProducto : Entity
    {
        public string id { get; set; }
        public string idProducto { get; set; }
        public string foto { get; set; }
        public string descripcion { get; set; }
        public long estado { get; set; }
    }
}
