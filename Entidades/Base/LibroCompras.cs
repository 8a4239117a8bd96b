namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long IdCompra, IdGestion and IdMes, string Nit and Nombre, a Fecha and
    /// NroAduana. It also holds a long NroFactura, decimal amounts from ImporteFactura to
    /// Descuento, int Espe, Tipo and Estado, account ids and the sync pair.
    /// </summary>
    public class LibroCompras : Entity
    {
        public long IdCompra { get; set; }
        public string IdEmpresa { get; set; }
        public string IdSucursal { get; set; }
        public long IdGestion { get; set; }
        public long IdMes { get; set; }
        public string Nit { get; set; }
        public string Nombre { get; set; }
        public System.DateTime Fecha { get; set; }
        public string NroAduana { get; set; }
        public long NroFactura { get; set; }
        /// <summary>
        /// NroAutorizacion is a string here but long in FacturaLocal and Dossage, so moving a value
        /// between them needs conversion.
        /// </summary>
        public string NroAutorizacion { get; set; }
        public string CodigoControl { get; set; }
        public decimal ImporteFactura { get; set; }
        public decimal ImporteICE { get; set; }
        public decimal ImporteNeto { get; set; }
        public decimal ImporteExentos { get; set; }
        public decimal CreditoFiscal { get; set; }
        public decimal Descuento { get; set; }
        public int Espe { get; set; }
        public int Tipo { get; set; }
        public int Estado { get; set; }
        public string IdUsuario { get; set; }
        public System.DateTime IdFecha { get; set; }
        /// <summary>
        /// IdCuentaD and IdCuentaH are strings like Cuentas.IdCuenta, while IdCom is long.
        /// </summary>
        public string IdCuentaD { get; set; }
        public string IdCuentaH { get; set; }
        public long IdCom { get; set; }
        public string Descripcion { get; set; }
        public long IdCompraAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
