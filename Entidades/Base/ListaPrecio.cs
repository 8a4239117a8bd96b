namespace Entidades.Base
{
    /// <summary>
    /// Entity subclass with an int IdTabla, a Descripcion and an int Estado. IdTabla has the int
    /// type of Clientes.IdTablaPrecio.
    /// </summary>
    public class ListaPrecio : Entity
    {
        public int IdTabla { get; set; }
        public string Descripcion { get; set; }
        public int Estado { get; set; }
    }
}
