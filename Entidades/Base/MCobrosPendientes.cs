namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a long IdRegistro, string IdCobrador and Imei, Fecha, Apertura and
    /// Cierre DateTimes, double SaldoInicial, SaldoFinal, Cobrado and Recibido, and an int Estado.
    /// </summary>
    public class MCobrosPendientes : Entity
    {
        /// <summary>
        /// IdRegistro is long, the same type as CobrosPendientes.idRegistro.
        /// </summary>
        public long IdRegistro { get; set; }
        public string IdCobrador { get; set; }
        public string Imei { get; set; }
        public System.DateTime Fecha { get; set; }
        public System.DateTime Apertura { get; set; }
        public System.DateTime Cierre { get; set; }
        public string Descripcion { get; set; }
        public double SaldoInicial { get; set; }
        public double SaldoFinal { get; set; }
        public double Cobrado { get; set; }
        public double Recibido { get; set; }
        public int Estado { get; set; }
    }
}
