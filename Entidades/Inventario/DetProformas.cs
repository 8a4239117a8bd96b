/*
 * Property holder for a proforma line tied to IdProforma, with sent, received, difference,
 * quantity, price and discount as doubles.
 */
namespace Entidades.Inventario
{
    public class DetProformas : Entity
    {
        public long IdDetProforma { get; set; }
        public long IdProforma { get; set; }
        public string IdProducto { get; set; }
        public double Enviado { get; set; }
        public double Recibido { get; set; }
        public double Diferencia { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double Descuento { get; set; }
    }
}
