/*
 * Entity subclass for a FacturaLocal header. It holds long keys such as IdDosificacion, IdTurno,
 * IdGestion and IdMes, and Nit and Nombre strings. It also has NroAutorizacion with FechaEmision
 * and FechaLimite, decimal amounts from TotalFactura to Tarjeta, and the sync pair at the end.
 */
namespace Entidades.Base
{
    public class FacturaLocal : Entity
    {
        public long IdFactura { get; set; }
        public string IdEmpresa { get; set; }
        /// <summary>
        /// IdDosificacion, NroAutorizacion and FechaLimite share names and types with the Dossage
        /// fields.
        /// </summary>
        public long IdDosificacion { get; set; }
        public string IdSucursal { get; set; }
        public long IdTurno { get; set; }
        public long IdGestion { get; set; }
        public long IdMes { get; set; }
        public string Nit { get; set; }
        public string Nombre { get; set; }
        public long NroAutorizacion { get; set; }
        public System.DateTime FechaEmision { get; set; }
        public System.DateTime FechaLimite { get; set; }
        public string Descripcion { get; set; }
        public string CodigoControl { get; set; }
        /// <summary>
        /// All money fields here are decimal, which holds base-ten fractions exactly, unlike the
        /// double amounts in the Food and Movil classes.
        /// </summary>
        public decimal TotalFactura { get; set; }
        public decimal Vuelto { get; set; }
        public decimal Pagado { get; set; }
        public decimal TotalICE { get; set; }
        public decimal ImporteExento { get; set; }
        public decimal ImporteNeto { get; set; }
        public decimal DebitoFiscal { get; set; }
        public decimal Costo { get; set; }
        /// <summary>
        /// Estado, migra and NroDoc are long while Ticket and Numero are int.
        /// </summary>
        public long Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
        public long migra { get; set; }
        public long NroDoc { get; set; }
        public decimal Bono { get; set; }
        public decimal Descuento { get; set; }
        public int Ticket { get; set; }
        public int Numero { get; set; }
        /// <summary>
        /// Servicio is decimal here but double in ParFacturaLocal, so copying between them needs a
        /// cast.
        /// </summary>
        public decimal Servicio { get; set; }
        public string IdAlmacen { get; set; }
        public decimal Tarjeta { get; set; }
        /// <summary>
        /// The same pattern recurs in DetFacturaLocal, Dossage, LibroCompras, LibroVentas and
        /// TurnoLocal: an int EstadoSync beside a long Anterior field that matches the class's own
        /// long key.
        /// </summary>
        public long IdFacturaAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
