/*
 * Property holder for a transfer from IdAlmacenOri to IdAlmacenDes, with date, description and
 * user, and its DetailTraspaso lines in collectionDetTraspaso.
 */
namespace Entidades.Distribucion
{
    public class Traspaso : Entity
    {
        public long IdTraspaso { get; set; }
        public string IdAlmacenOri { get; set; }
        public string IdAlmacenDes { get; set; }
        public System.DateTime fecha { get; set; }
        public string Descripcion { get; set; }
        public string IdUsuario { get; set; }
        public System.Collections.Generic.List<DetailTraspaso> collectionDetTraspaso { get; set; }
    }
}
