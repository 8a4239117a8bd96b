namespace Entidades.Base
{
    public class Print : Entity
    {
        public string IdEmpresa { get; set; }
        public string Nombre { get; set; }
        public string Nit { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        /// <summary>
        /// The member is WWWW here but www in Company.
        /// </summary>
        public string WWWW { get; set; }
        public string Email { get; set; }
    }
}
