namespace Entidades.Distribucion
{
    /// <summary>
    /// Entity subclass pairing a long IdRuta with a Nombre. Clientes.idRuta is int.
    /// </summary>
    public class Ruta : Entity
    {
        public long IdRuta { get; set; }
        public string Nombre { get; set; }
    }
}
