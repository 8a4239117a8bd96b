/*
 * Report row with three decimal figures: total, records and transactions.
 */
namespace Entidades.Reports
{
    public class IonicRptTotales : Entity
    {
        public decimal Total { get; set; }
        public decimal Registros { get; set; }
        public decimal Transacciones { get; set; }
    }
}
