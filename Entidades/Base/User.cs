namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with string IdUsuario, IdSucursal, Nombre, Clave and Nivel and an int
    /// Estado. Nivel is text, not a number.
    /// </summary>
    public class User : Entity
    {
        public string IdUsuario { get; set; }
        public string IdSucursal { get; set; }
        public string Nombre { get; set; }
        public string Clave { get; set; }
        public string Nivel { get; set; }
        public int Estado { get; set; }
    }
}
