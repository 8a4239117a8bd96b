/*
 * Entity subclass with a string IdCuenta, a Descripcion, and int Nivel and Estado.
 */
namespace Entidades.Base
{
    public class Cuentas : Entity
    {
        public string IdCuenta { get; set; }
        public string Descripcion { get; set; }
        public int Nivel { get; set; }
        public int Estado { get; set; }
    }
}
