namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a Fecha, Descripcion, IdCliente and Cliente text, and a double Monto.
    /// </summary>
    public class QuasadexPagos : Entity
    {
        /// <summary>
        /// IdCobrador is long here but a string in Cobrador and MCobrosPendientes.
        /// </summary>
        public long IdCobrador { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Descripcion { get; set; }
        public string IdCliente { get; set; }
        public string Cliente { get; set; }
        public double Monto { get; set; }
    }
}
