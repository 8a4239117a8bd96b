namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass matching UserImei property for property: string IdRegistro, IdUsuario, Imei
    /// and Estado, plus Inicio and Fin DateTimes.
    /// </summary>
    public class VendedorImei : Entity
    {
        public string IdRegistro { get; set; }
        public string IdUsuario { get; set; }
        public string Imei { get; set; }
        public System.DateTime Inicio { get; set; }
        public System.DateTime Fin { get; set; }
        public string Estado { get; set; }
    }
}
