/*
 * Entity subclass of six string properties keyed by IdVendecdor, with nombre, direccion, telefono,
 * referencia and email.
 */
namespace Entidades.Base
{
    public class CobradorWeb : Entity
    {
        public string IdVendecdor { get; set; }
        public string nombre { get; set; }
        public string direccion { get; set; }
        public string telefono { get; set; }
        public string referencia { get; set; }
        public string email { get; set; }
    }
}
