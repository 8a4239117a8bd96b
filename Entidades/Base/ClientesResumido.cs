/*
 * Entity subclass carrying most of Clientes' string fields plus estado, and adding email and
 * notas, which Clientes lacks. It drops tipo, idTipoCiudad, the idZona, idRuta and idNegocio ints,
 * IdTablaPrecio and IdCuenta. The two types share no inheritance, so values copy member by member.
 */
namespace Entidades.Base
{
    public class ClientesResumido : Entity
    {
        public string IdCliente { get; set; }
        public string IdSucursal { get; set; }
        public string IdTipoCliente { get; set; }
        public string IdGrupoCliente { get; set; }
        public string nombre { get; set; }
        public string direccion { get; set; }
        public string nit { get; set; }
        public string telefono { get; set; }
        public string latitud { get; set; }
        public string longitud { get; set; }
        public string contacto { get; set; }
        public long estado { get; set; }
        public string nombreNit { get; set; }
        public string email { get; set; }
        public string notas { get; set; }
    }
}
