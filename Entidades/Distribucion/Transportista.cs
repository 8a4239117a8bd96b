/*
 * Property holder for a carrier with a string id, name, address, phone, reference and an integer
 * Estado.
 */
namespace Entidades.Distribucion
{
    public class Transportista : Entity
    {
        public string IdTransportista { get; set; }
        public string Nombre { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Referencia { get; set; }
        public int Estado { get; set; }
    }
}
