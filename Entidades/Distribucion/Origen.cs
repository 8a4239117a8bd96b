/*
 * Entity subclass pairing a string IdOrigen with a Descripcion.
 */
namespace Entidades.Distribucion
{
    public class Origen : Entity
    {
        public string IdOrigen { get; set; }
        public string Descripcion { get; set; }
    }
}
