namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass pairing an int IdZona with a Descripcion.
    /// </summary>
    public class Zonas : Entity
    {
        public int IdZona { get; set; }
        public string Descripcion { get; set; }
    }
}
