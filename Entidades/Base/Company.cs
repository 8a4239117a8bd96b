/*
 * Entity subclass of nine string properties keyed by IdEmpresa. Every field, Logo and IdCobrador
 * included, is typed string.
 */
namespace Entidades.Base
{
    public class Company : Entity
    {
        public string IdEmpresa { get; set; }
        public string Nombre { get; set; }
        public string Nit { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string www { get; set; }
        public string Email { get; set; }
        public string IdCobrador { get; set; }
        public string Logo { get; set; }
    }
}
