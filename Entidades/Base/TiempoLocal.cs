namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with int IdTiempoLocal, Inicio and Fin plus a string Color. Inicio and Fin
    /// are plain ints, not DateTime.
    /// </summary>
    public class TiempoLocal : Entity
    {
        public int IdTiempoLocal { get; set; }
        public int Inicio { get; set; }
        public int Fin { get; set; }
        public string Color { get; set; }
    }
}
