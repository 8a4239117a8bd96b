/*
 * Entity subclass of six string properties: IdAlmacen and IdSucursal plus Nombre, Direccion,
 * Telefono and Contacto text.
 */
namespace Entidades.Base
{
    public class Almacen : Entity
    {
        public string IdAlmacen { get; set; }
        public string IdSucursal { get; set; }
        public string Nombre { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Contacto { get; set; }
    }
}
