namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a long IdParametroGeneral, Tipo and Descripcion text, five string Par
    /// slots, a long Estado, and IdFecha and IdUsuario.
    /// </summary>
    public class ParametrosGeneralesMobil : Entity
    {
        public long IdParametroGeneral { get; set; }
        public string Tipo { get; set; }
        public string Descripcion { get; set; }
        public string Par1 { get; set; }
        public string Par2 { get; set; }
        public string Par3 { get; set; }
        public string Par4 { get; set; }
        public string Par5 { get; set; }
        public long Estado { get; set; }
        public System.DateTime IdFecha { get; set; }
        public string IdUsuario { get; set; }
    }
}
