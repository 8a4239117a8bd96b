/*
 * Property holder for an inventory record header: warehouse, document number, type, description,
 * state and user. Fecha, IdFecha, Apertura and Cierre are all DateTime values.
 */
namespace Entidades.Inventario
{
    public class InventarioMovil : Entity
    {
        public long IdRegistro { get; set; }
        public string IdAlmacen { get; set; }
        public System.DateTime Fecha { get; set; }
        public long NroDoc { get; set; }
        public long Tipo { get; set; }
        public string Descripcion { get; set; }
        public long Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
        public System.DateTime Apertura { get; set; }
        public System.DateTime Cierre { get; set; }
    }
}
