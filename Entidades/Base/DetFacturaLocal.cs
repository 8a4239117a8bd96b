/*
 * Entity subclass with the same long IdFactura and IdDosificacion and string IdEmpresa and
 * IdSucursal that FacturaLocal has. Its Precio, Cantidad and SubTotal are decimal.
 */
namespace Entidades.Base
{
    public class DetFacturaLocal : Entity
    {
        public long IdDetFactura { get; set; }
        public long IdFactura { get; set; }
        public string IdEmpresa { get; set; }
        public long IdDosificacion { get; set; }
        public string IdSucursal { get; set; }
        public string IdProducto { get; set; }
        public decimal Precio { get; set; }
        public decimal Cantidad { get; set; }
        public decimal SubTotal { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// IdDetFacturaAnterior and EstadoSync form the same long-plus-int pair that FacturaLocal
        /// keeps as IdFacturaAnterior and EstadoSync.
        /// </summary>
        public long IdDetFacturaAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
