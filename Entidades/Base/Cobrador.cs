/*
 * Entity subclass with string idCobrador, nombre, idSucursal, idGestion and imei. initDate and
 * closeDate are kept as strings, not DateTime, and estado is long.
 */
namespace Entidades.Base
{
    public class Cobrador : Entity
    {
        public string idCobrador { get; set; }
        public string nombre { get; set; }
        public string idSucursal { get; set; }
        public string idGestion { get; set; }
        public string imei { get; set; }
        public string initDate { get; set; }
        public string closeDate { get; set; }
        public long estado { get; set; }
    }
}
