/*
 * Entity subclass of three strings: IdComanda, Descripcion and Impresora.
 */
namespace Entidades.Base
{
    public class ComandaLocal : Entity
    {
        public string IdComanda { get; set; }
        public string Descripcion { get; set; }
        public string Impresora { get; set; }
    }
}
