namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with an int Id, an IdProducto and a Foto string. FotoProducto uses a string
    /// id instead.
    /// </summary>
    public class ProductoFoto : Entity
    {
        public int Id { get; set; }
        public string IdProducto { get; set; }
        public string Foto { get; set; }
    }
}
