namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a long IdVenta and FechaVenta, double MontoVenta, MontoPagado,
    /// MontoSaldo and MontoDevuelto, and strings for IdVendedor, NombreVendedor, IdCliente,
    /// NombreCliente, IdGrupoCliente, Colegio and IdSucursal.
    /// </summary>
    public class QuasadexCobros : Entity
    {
        public long IdVenta { get; set; }
        public System.DateTime FechaVenta { get; set; }
        public double MontoVenta { get; set; }
        public double MontoPagado { get; set; }
        public double MontoSaldo { get; set; }
        public double MontoDevuelto { get; set; }
        public string IdVendedor { get; set; }
        public string NombreVendedor { get; set; }
        public string IdCliente { get; set; }
        public string NombreCliente { get; set; }
        public string IdGrupoCliente { get; set; }
        public string Colegio { get; set; }
        public string IdSucursal { get; set; }
    }
}
