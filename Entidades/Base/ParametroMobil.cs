namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a long IdCodigo, an Imei, IdAlmacenP and IdAlmacenV, and string
    /// IdVendedor and IdUsuario. It also has long IdDosificacion, IdFactura and Estado, and five
    /// string Par slots.
    /// </summary>
    public class ParametroMobil : Entity
    {
        public long IdCodigo { get; set; }
        public string Imei { get; set; }
        public string IdAlmacenP { get; set; }
        public string IdAlmacenV { get; set; }
        public string IdVendedor { get; set; }
        public string IdUsuario { get; set; }
        /// <summary>
        /// IdDosificacion and IdFactura are long, like the keys of Dossage and FacturaLocal.
        /// </summary>
        public long IdDosificacion { get; set; }
        public long IdFactura { get; set; }
        public long Estado { get; set; }
        public string Par1 { get; set; }
        public string Par2 { get; set; }
        public string Par3 { get; set; }
        public string Par4 { get; set; }
        public string Par5 { get; set; }
        /// <summary>
        /// IdZona is int, matching Zonas.IdZona and Clientes.idZona.
        /// </summary>
        public int IdZona { get; set; }
        public string IdNotificacion { get; set; }
    }
}
