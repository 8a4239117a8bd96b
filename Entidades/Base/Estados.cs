/*
 * Entity subclass with an int IdEstado and string Estado and Tipo.
 */
namespace Entidades.Base
{
    public class Estados : Entity
    {
        public int IdEstado { get; set; }
        public string Estado { get; set; }
        public string Tipo { get; set; }
    }
}
