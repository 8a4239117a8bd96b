/*
 * Property holder for one line of an inventory record. The line shares the IdRegistro key name
 * with InventarioMovil, has five long fields Pos1 to Pos5, and gives cost, quantity, price and
 * subtotal as doubles, with Estado and Tipo as longs.
 */
namespace Entidades.Inventario
{
    public class DetInvetarioMovil : Entity
    {
        public long IdDetRegistro { get; set; }
        public long IdRegistro { get; set; }
        public long Pos1 { get; set; }
        public long Pos2 { get; set; }
        public long Pos3 { get; set; }
        public long Pos4 { get; set; }
        public long Pos5 { get; set; }
        public string IdProducto { get; set; }
        public string Descripcion { get; set; }
        public double Costo { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double SubTotal { get; set; }
        public long Estado { get; set; }
        public long Tipo { get; set; }
    }
}
