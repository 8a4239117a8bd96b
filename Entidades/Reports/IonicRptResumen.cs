/*
 * Report row that carries a single string, Resultado.
 */
namespace Entidades.Reports
{
    public class IonicRptResumen : Entity
    {
        public string Resultado { get; set; }
    }
}
