namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a long IdTurno, string IdEmpresa and IdSucursal, FechaTurno,
    /// FechaApertura and FechaCierre, and an int Estado. It pairs IdUsuarioA with IdFechaA and
    /// IdUsuarioC with IdFechaC, and ends with the Anterior and EstadoSync pair.
    /// </summary>
    public class TurnoLocal : Entity
    {
        /// <summary>
        /// IdTurno is long, the type FacturaLocal.IdTurno uses.
        /// </summary>
        public long IdTurno { get; set; }
        public string IdEmpresa { get; set; }
        public string IdSucursal { get; set; }
        public System.DateTime FechaTurno { get; set; }
        public System.DateTime FechaApertura { get; set; }
        public System.DateTime FechaCierre { get; set; }
        public int Estado { get; set; }
        public string IdUsuarioA { get; set; }
        public string IdUsuarioC { get; set; }
        public System.DateTime IdFechaA { get; set; }
        public System.DateTime IdFechaC { get; set; }
        public long IdTurnoAnterior { get; set; }
        public int EstadoSync { get; set; }
    }
}
