/*
 * Entity subclass with long idCobroPendiente and idRegistro, string idGrupo, idCliente and
 * idVendedor, a DateTime fecha, a double monto and an int estado.
 */
namespace Entidades.Base
{
    public class CobrosPendientes : Entity
    {
        public long idCobroPendiente { get; set; }
        public long idRegistro { get; set; }
        public string idGrupo { get; set; }
        public string idCliente { get; set; }
        public string idVendedor { get; set; }
        public System.DateTime fecha { get; set; }
        /// <summary>
        /// monto is double, unlike the decimal amounts in FacturaLocal, so sums mixing the two need
        /// explicit casts.
        /// </summary>
        public double monto { get; set; }
        public string idTipo { get; set; }
        public string descripcion { get; set; }
        public string nroDoc { get; set; }
        public string latitud { get; set; }
        public string longitud { get; set; }
        public int estado { get; set; }
    }
}
