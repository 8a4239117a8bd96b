namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass pairing a string IdSucursal with its Descripcion.
    /// </summary>
    public class Sucursal : Entity
    {
        public string IdSucursal { get; set; }
        public string Descripcion { get; set; }
    }
}
