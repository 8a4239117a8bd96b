/*
 * Entity subclass with the same long IdMotivo and Descripcion as Entidades.Base.Motivo.
 * PedidoMovil's Motivo property resolves to this one.
 */
namespace Entidades.Distribucion
{
    public class Motivo : Entity
    {
        public long IdMotivo { get; set; }
        public string Descripcion { get; set; }
    }
}
