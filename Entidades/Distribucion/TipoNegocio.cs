/*
 * Property holder pairing a long IdNegocio with a Nombre.
 */
namespace Entidades.Distribucion
{
    public class TipoNegocio : Entity
    {
        public long IdNegocio { get; set; }
        public string Nombre { get; set; }
    }
}
