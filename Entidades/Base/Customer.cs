/*
 * Entity subclass whose sixteen properties, keyed by IdCliente, are all strings, including the
 * three Telefono slots and Latitud and Longitud.
 */
namespace Entidades.Base
{
    public class Customer : Entity
    {
        public string IdCliente { get; set; }
        public string Nombre { get; set; }
        public string Correo { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Telefono3 { get; set; }
        public string Direccion { get; set; }
        public string Entre { get; set; }
        public string Referencia { get; set; }
        /// <summary>
        /// Distancia, Tiempo, Dia and Mes are text, so comparing or sorting them numerically needs
        /// parsing first.
        /// </summary>
        public string Distancia { get; set; }
        public string Tiempo { get; set; }
        public string Dia { get; set; }
        public string Mes { get; set; }
        public string Observaciones { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
    }
}
