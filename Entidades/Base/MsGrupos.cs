namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass whose IdRegistro is uint, so it holds no negative values.
    /// </summary>
    public class MsGrupos : Entity
    {
        public uint IdRegistro { get; set; }
        public string IdGrupo { get; set; }
        public string Descripcion { get; set; }
        public int Estado { get; set; }
    }
}
