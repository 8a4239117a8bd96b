namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with long NroAutorizacion, NroInicial and NroActual, a FechaInicio and
    /// FechaLimite DateTime pair, and a Llave string. It also has two Encabezado and two Pie text
    /// lines, plus the IdDosificacionAnterior and EstadoSync pair.
    /// </summary>
    public class Dossage : Entity
    {
        public long IdDosificacion { get; set; }
        public string IdEmpresa { get; set; }
        public string IdSucursal { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// NroAutorizacion is long here and in FacturaLocal but a string in LibroCompras and
        /// LibroVentas.
        /// </summary>
        public long NroAutorizacion { get; set; }
        public long NroInicial { get; set; }
        public long NroActual { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaLimite { get; set; }
        public string Llave { get; set; }
        public string Encabezado1 { get; set; }
        public string Encabezado2 { get; set; }
        public string Pie1 { get; set; }
        public string Pie2 { get; set; }
        public int Estado { get; set; }
        public long IdDosificacionAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
