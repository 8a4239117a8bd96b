namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass shaped like LibroCompras, with TotalFactura, TotalICE, DebitoFiscal and
    /// Gravada in place of ImporteFactura, ImporteICE and CreditoFiscal. It has no NroAduana or
    /// Descripcion.
    /// </summary>
    public class LibroVentas : Entity
    {
        public long IdVenta { get; set; }
        public string IdEmpresa { get; set; }
        public string IdSucursal { get; set; }
        public long IdGestion { get; set; }
        public long IdMes { get; set; }
        /// <summary>
        /// Nit, Nombre, TotalFactura, TotalICE, ImporteNeto and DebitoFiscal share names and types
        /// with FacturaLocal. ImporteExentos is plural here and singular there.
        /// </summary>
        public string Nit { get; set; }
        public string Nombre { get; set; }
        public System.DateTime Fecha { get; set; }
        public long NroFactura { get; set; }
        /// <summary>
        /// NroAutorizacion is a string here, as in LibroCompras, but long in FacturaLocal.
        /// </summary>
        public string NroAutorizacion { get; set; }
        public string CodigoControl { get; set; }
        public decimal TotalFactura { get; set; }
        public decimal TotalICE { get; set; }
        public decimal ImporteExentos { get; set; }
        public decimal ImporteNeto { get; set; }
        public decimal DebitoFiscal { get; set; }
        public decimal Gravada { get; set; }
        public decimal Descuento { get; set; }
        public int Espe { get; set; }
        public int Tipo { get; set; }
        public int Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
        public string IdCuentaD { get; set; }
        public string IdCuentaH { get; set; }
        public long IdCom { get; set; }
        public long IdVentaAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
