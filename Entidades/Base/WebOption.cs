namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long IdWebOpcion and IdWebModulo, a Nombre, a Url string and a long
    /// Estado.
    /// </summary>
    public class WebOption : Entity
    {
        public long IdWebOpcion { get; set; }
        public long IdWebModulo { get; set; }
        public string Nombre { get; set; }
        public string Url { get; set; }
        public long Estado { get; set; }
    }
}
