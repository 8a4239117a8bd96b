namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long IdUserPath and IdUsuarioImei, string Latitud and Longitud, and a
    /// Fecha.
    /// </summary>
    public class UserPath : Entity
    {
        public long IdUserPath { get; set; }
        public long IdUsuarioImei { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public System.DateTime Fecha { get; set; }
    }
}
