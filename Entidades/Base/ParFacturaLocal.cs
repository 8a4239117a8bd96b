namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass keyed by a string IdParametro, with int Transaccion, Inventario, Par1 and
    /// Par2, a double Servicio and string Par3 to Par5.
    /// </summary>
    public class ParFacturaLocal : Entity
    {
        public string IdParametro { get; set; }
        public int Transaccion { get; set; }
        public int Inventario { get; set; }
        public int Par1 { get; set; }
        public int Par2 { get; set; }
        /// <summary>
        /// Servicio is double while FacturaLocal.Servicio is decimal, so copying it across needs a
        /// cast.
        /// </summary>
        public double Servicio { get; set; }
        public string Par3 { get; set; }
        public string Par4 { get; set; }
        public string Par5 { get; set; }
    }
}
