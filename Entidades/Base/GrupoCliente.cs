namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass pairing a string IdGrupoCliente with its Descripcion.
    /// </summary>
    public class GrupoCliente : Entity
    {
        public string IdGrupoCliente { get; set; }
        public string Descripcion { get; set; }
    }
}
