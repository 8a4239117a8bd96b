/*
 * Property holder for a seller tied to a branch by idSucursal, with its name, address, phone,
 * reference and email, all strings.
 */
namespace Entidades.Distribucion
{
    public class VendedorDistribucion : Entity
    {
        public string idVendedor { get; set; }
        public string idSucursal { get; set; }
        public string nombre { get; set; }
        public string direccion { get; set; }
        public string telefono { get; set; }
        public string referencia { get; set; }
        public string email { get; set; }
    }
}
