namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long IdSeguimientoMovil, IdParametroMobil and IdTipo, a Fecha, string
    /// Latitud, Longitud and Bateria, and an int Estado.
    /// </summary>
    public class SeguimientoMovil : Entity
    {
        public long IdSeguimientoMovil { get; set; }
        public long IdParametroMobil { get; set; }
        public long IdTipo { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string Bateria { get; set; }
        public int Estado { get; set; }
    }
}
