// The start: saves a product through the data layer, reads it back and prints it.
using Entidades;

var product = new Entidades.Base.Product
{
    statusType = StatusType.NEW,
    IdProducto = "EX" + DateTime.Now.ToString("yyyyMMddHHmmss"),
    IdGrupo = "LIB",
    IdMedida = "UN",
    descripcion = "Libro de ejemplo",
    precioCosto = 35.5,
    estado = 1
};
new Data.Base.Product().Save(product);

var found = new Data.Base.Product().SearchById(product.IdProducto);
Console.WriteLine($"{found.IdProducto} | {found.descripcion} | grupo {found.IdGrupo} | costo {found.precioCosto} | estado {found.estado}");
