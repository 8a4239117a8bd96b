/*
 * Entity subclass with long IdDetTraspaso and IdTraspaso, a string IdProducto, and double Cantidad
 * and Recibido.
 */
namespace Entidades.Distribucion
{
    public class DetailTraspaso : Entity
    {
        public long IdDetTraspaso { get; set; }
        public long IdTraspaso { get; set; }
        public string IdProducto { get; set; }
        public double Cantidad { get; set; }
        public double Recibido { get; set; }
    }
}
