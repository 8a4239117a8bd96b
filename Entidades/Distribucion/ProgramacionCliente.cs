namespace Entidades.Distribucion
{
    /// <summary>
    /// Entity subclass pairing a long IdRegistro with a string IdCliente.
    /// </summary>
    public class ProgramacionCliente : Entity
    {
        public long IdRegistro { get; set; }
        public string IdCliente { get; set; }
    }
}
