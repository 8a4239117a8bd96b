/*
 * Entity subclass pairing a nit string with a nombre string.
 */
namespace Entidades.Base
{
    public class ClienteVenta : Entity
    {
        public string nit { get; set; }
        public string nombre { get; set; }
    }
}
