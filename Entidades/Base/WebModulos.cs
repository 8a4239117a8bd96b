namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass pairing a long IdWebModulos with a Nombre.
    /// </summary>
    public class WebModulos : Entity
    {
        public long IdWebModulos { get; set; }
        public string Nombre { get; set; }
    }
}
