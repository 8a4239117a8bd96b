namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with a string IdGrupo, a descripcion and an int estado.
    /// </summary>
    public class GrupoLocal : Entity
    {
        public string IdGrupo { get; set; }
        public string descripcion { get; set; }
        public int estado { get; set; }
    }
}
