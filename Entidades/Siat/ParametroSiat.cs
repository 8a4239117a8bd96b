/*
 * Siat parameter record with integer ids and string system, company, Nit and Cuis values, looked
 * up by IdRegistro.
 */
namespace Entidades.Siat
{
    public class ParametroSiat : Entity
    {
        public int IdRegistro { get; set; }
        public int IdAmbiente { get; set; }
        public string IdSistema { get; set; }
        public string IdEmpresa { get; set; }
        public string Nit { get; set; }
        public string Cuis { get; set; }
    }
}
