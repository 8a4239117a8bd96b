/*
 * Integration tests for the mobile-order and distribution data classes, running on the same live
 * MySQL database and fresh keys from Db as the invoicing tests. Catalog seeds a warehouse, client,
 * product and price-list entry that the order tests share, and NewOrder builds a distribution
 * order around those keys. Each test saves through the data classes, sometimes fills or changes
 * tables directly with Db.Execute, and then checks totals, prices and related objects read back
 * through Search, List and the list-by-seller, list-by-carrier and list-by-warehouse methods. The
 * transfer test follows a fixed order: save the header, then its lines, list as pending,
 * consolidate, then read stock.
 */
using Entidades;
using Entidades.Base;
using Entidades.Distribucion;

namespace Data.Tests;

public class MobileTests
{
    [Fact]
    public void Simple_mobile_orders_and_lines_are_saved_and_read()
    {
        // The same key serves both the order and its line, which live in separate tables.
        int id = Db.NewInt();
        var order = new OrderMobile { statusType = StatusType.New, IdPedido = id, TipoPago = "EFECTIVO", FechaPedido = new DateTime(2026, 3, 2), Total = 45.5m, Cliente = "Ana", Latitud = -16.5, Longitud = -68.1, Estado = 1, IdUsuario = "U1" };
        var line = new DetOrderMobile { statusType = StatusType.New, IdDetPedidoMobil = id, IdPedido = id, IdProducto = "LIB-9", Cantidad = 3, Precio = 15.5m, SubTotal = 46.5 };
        new Data.Base.OrderMobile().Save(order);
        new Data.Base.DetOrderMobile().Save(line);

        // Checks that the decimal total and the negative double coordinate round-trip.
        Assert.Equal((45.5m, -68.1), (new Data.Base.OrderMobile().Search(id).Total, new Data.Base.OrderMobile().Search(id).Longitud));
        Assert.Single(new Data.Base.OrderMobile().List("IdPedido", "IdPedido = " + id));
        Assert.Equal("LIB-9", new Data.Base.DetOrderMobile().Search(id).IdProducto);
        Assert.Equal(46.5, Assert.Single(new Data.Base.DetOrderMobile().List("IdDetPedidoMobil", "IdPedido = " + id)).SubTotal);

        // The chained assignment puts both the order and the line into the update state before
        // both saves.
        order.statusType = line.statusType = StatusType.Changed;
        order.Total = 31m;
        line.SubTotal = 31;
        new Data.Base.OrderMobile().Save(order);
        new Data.Base.DetOrderMobile().Save(line);
        Assert.Equal((31m, 31.0), (new Data.Base.OrderMobile().Search(id).Total, new Data.Base.DetOrderMobile().Search(id).SubTotal));
        order.statusType = line.statusType = StatusType.Delete;
        new Data.Base.OrderMobile().Save(order);
        new Data.Base.DetOrderMobile().Save(line);
        Assert.Null(new Data.Base.OrderMobile().Search(id));
        Assert.Null(new Data.Base.DetOrderMobile().Search(id));
    }

    /// <summary>
    /// Seeds the catalog an order needs: a warehouse in branch S9, a client in S9, a product
    /// costing 1.5, and a price of 2.5 for that product in that warehouse under price type 'tipo'.
    /// The warehouse table is filled by raw SQL, the rest by Save.
    /// </summary>
    static (string Almacen, string Cliente, string Producto, int Tipo) Catalog()
    {
        string almacen = "A" + Db.NewId(), cliente = "C" + Db.NewId(), producto = "P-" + Db.NewId();
        int tipo = Db.NewInt();
        Db.Execute("INSERT INTO tblalmacenes (IdAlmacen, IdSucursal, Nombre) VALUES (@a, 'S9', 'Norte')", ("@a", almacen));
        new Data.Base.Clientes().Save(new Clientes { statusType = StatusType.New, IdCliente = cliente, IdSucursal = "S9", IdTipoCliente = "CLIENTE", nombre = "Tienda Sur", estado = 1 });
        new Data.Base.Product().Save(new Entidades.Base.Product { statusType = StatusType.NEW, IdProducto = producto, descripcion = "Lápiz", precioCosto = 1.5, estado = 1 });
        new Data.Base.ListaPrecioProducto().Save(new ListaPrecioProducto { statusType = StatusType.Create, idTipo = tipo, idAlmacen = almacen, idProducto = producto, descripcion = "Unidad", precio = 2.5m, estado = 1 });
        return (almacen, cliente, producto, tipo);
    }

    /// <summary>
    /// IdPedido is left unset so that Save assigns it; IdMotivo 0 is passed when the order needs no
    /// reason record.
    /// </summary>
    static PedidoMovil NewOrder(string almacen, string cliente, string vendedor, string carrier, long motivo) => new PedidoMovil
    {
        statusType = StatusType.New, Nit = "1020", nombre = "Tienda Sur", IdUsuario = "U1", IdCliente = cliente, IdVendedor = vendedor, fecha = new DateTime(2026, 3, 2, 10, 0, 0),
        IdEnvio = carrier, Descripcion = "Pedido", IdAlmacen = almacen, FecEnt = new DateTime(2026, 3, 3), IdTipoVenta = "CONTADO", NroDoc = 7, latitud = "-16.5", longitud = "-68.1", IdMotivo = motivo, tipo = 1
    };

    [Fact]
    public void Distribution_orders_are_placed_priced_listed_with_relations_and_annulled()
    {
        var (almacen, cliente, producto, tipo) = Catalog();
        string vendedor = "V" + Db.NewId(), carrier = "T" + Db.NewId();
        long motivo = Db.NewInt();
        // The seller is in S9, as are the warehouse and client, so the expected branch holds
        // whichever of them the order takes it from.
        new Data.Distribucion.VendedorDistribucion().Save(new VendedorDistribucion { statusType = StatusType.Add, idVendedor = vendedor, idSucursal = "S9", nombre = "Vera" });
        // A carrier is saved through the seller entity type, and is later read back through the
        // carrier relation.
        new Data.Distribucion.Transportista().Save(new VendedorDistribucion { statusType = StatusType.New, idVendedor = carrier, nombre = "Trans Andes" });
        new Data.Distribucion.Motivo().Save(new Entidades.Distribucion.Motivo { statusType = StatusType.New, IdMotivo = motivo, Descripcion = "Cliente cerrado" });

        var order = NewOrder(almacen, cliente, vendedor, carrier, motivo);
        new Data.Distribucion.PedidoMovil().Save(order);
        // The line is given a quantity of 4 and price type 'tipo' but no price, so its price must
        // come from the price list.
        new Data.Base.DetPedidoMovil().Save(new Entidades.Distribucion.DetPedidoMovil { statusType = StatusType.New, IdPedido = order.IdPedido, IdProducto = producto, Cantidad = 4, IdTipo = tipo, Estado = 1, Tipo = 1, Bulto = 1 });

        var found = new Data.Distribucion.PedidoMovil().Search(order.IdPedido, relPedidoMovil.Cliente, relPedidoMovil.DetPedidoMovil);
        Assert.True(order.IdPedido > 0);
        // The order amount 10 is 4 × 2.5, and the client's name comes from the loaded Cliente
        // relation.
        Assert.Equal(("S9", 10m, "Tienda Sur", 1L), (found.IdSucursal, found.Monto, found.Cliente.nombre, found.estado));
        // The line's price 2.5 is taken from the price list, giving a subtotal of 4 × 2.5 = 10.
        Assert.Equal((producto, 2.5, 10.0), (found.collectionDetPedidosMobil[0].IdProducto, found.collectionDetPedidosMobil[0].Precio, found.collectionDetPedidosMobil[0].SubTotal));

        var listed = Assert.Single(new Data.Distribucion.PedidoMovil().List("IdPedido", "IdPedido = " + order.IdPedido, relPedidoMovil.Vendedor, relPedidoMovil.Motivo, relPedidoMovil.Transportista));
        Assert.Equal(("Vera", "Cliente cerrado", "Trans Andes"), (listed.Vendedor.nombre, listed.Motivo.Descripcion, listed.Transportista.Nombre));
        // The date range covers the order's day, so both the seller map and the carrier map find
        // it, while a range that starts the following day finds nothing.
        Assert.Single(new Data.Distribucion.PedidoMovil().ListByMap(vendedor, "1", "2026-03-01", "2026-03-02"));
        Assert.Single(new Data.Distribucion.PedidoMovil().ListByMapTransportista(carrier, "1", "2026-03-01", "2026-03-02"));
        Assert.Empty(new Data.Distribucion.PedidoMovil().ListByMap(vendedor, "1", "2026-03-03", "2026-03-04"));

        // Annulment needs only the id and a user reason, and leaves the order's estado at 0.
        new Data.Distribucion.PedidoMovil().AnularPedido(new PedidoMovil { IdPedido = order.IdPedido, MotivoUsuario = "Duplicado" });
        Assert.Equal(0L, new Data.Distribucion.PedidoMovil().Search(order.IdPedido).estado);
    }

    [Fact]
    public void Carrier_worklist_and_delivered_orders_come_from_their_state()
    {
        var (almacen, cliente, _, _) = Catalog();
        string carrier = "T" + Db.NewId();
        var toDeliver = NewOrder(almacen, cliente, "V1", carrier, 0);
        var delivered = NewOrder(almacen, cliente, "V1", carrier, 0);
        // The second order is moved to a day of its own so that the analytic map's one-day range
        // finds it.
        delivered.fecha = new DateTime(2031, 1, 5, 12, 0, 0);
        new Data.Distribucion.PedidoMovil().Save(toDeliver);
        new Data.Distribucion.PedidoMovil().Save(delivered);
        // States are set by raw SQL; the carrier worklist must return only the order in state 32
        // and not the one in state 2.
        Db.Execute("UPDATE tblpedidosmobil SET Estado = 32 WHERE IdPedido = @p", ("@p", toDeliver.IdPedido));
        Db.Execute("UPDATE tblpedidosmobil SET Estado = 2 WHERE IdPedido = @p", ("@p", delivered.IdPedido));

        Assert.Equal(toDeliver.IdPedido, Assert.Single(new Data.Distribucion.PedidoMovil().ListByTransportista(new ParametroMobil { Par3 = carrier })).IdPedido);
        Assert.Contains(new Data.Distribucion.PedidoMovil().ListByMapAnalitico("2031-01-05", "2031-01-05"), p => p.IdPedido == delivered.IdPedido);
    }

    [Fact]
    public void Order_lines_keep_text_product_codes_and_load_product_and_price_type()
    {
        var (_, _, producto, tipo) = Catalog();
        long pedido = Db.NewInt();
        var line = new Entidades.Distribucion.DetPedidoMovil { statusType = StatusType.New, IdPedido = pedido, IdProducto = producto, IdTipo = tipo, Unidad = 1, Cantidad = 2, Precio = 3, SubTotal = 6 };
        new Data.Distribucion.DetPedidoMovil().Save(line);
        // The second line is saved through the Base class without a price or subtotal.
        new Data.Base.DetPedidoMovil().Save(new Entidades.Distribucion.DetPedidoMovil { statusType = StatusType.New, IdPedido = pedido, IdProducto = producto, Cantidad = 1, IdTipo = tipo, Estado = 1 });

        // Lines are ordered by IdDetPedido, so index 0 is the line saved first through the
        // Distribucion class.
        var lines = new Data.Distribucion.DetPedidoMovil().List("IdDetPedido", "IdPedido = " + pedido, relDetPedidoMovil.Product, relDetPedidoMovil.ListaPrecioProducto);
        Assert.Equal(2, lines.Count);
        // The product and price-list relations load the description and the 2.5 price for the
        // line's price type.
        Assert.Equal(("Lápiz", 2.5m), (lines[0].product.descripcion, lines[0].priceListProduct.precio));
        // The first line keeps the subtotal it was given, 6 (2 × 3), and is not re-priced from the
        // list.
        Assert.Equal(6, new Data.Distribucion.DetPedidoMovil().Search(lines[0].IdDetPedido).SubTotal);
        var baseLines = new Data.Base.DetPedidoMovil().List("IdDetPedido", "IdPedido = " + pedido);
        // The line saved through the Base class gets the list price of 2.5.
        Assert.Equal((producto, 2.5), (baseLines[1].IdProducto, baseLines[1].Precio));
        Assert.Equal(producto, new Data.Base.DetPedidoMovil().Search(baseLines[0].IdDetPedido).IdProducto);

        var saved = lines[0];
        saved.statusType = StatusType.Modified;
        saved.SubTotal = 5;
        new Data.Distribucion.DetPedidoMovil().Save(saved);
        Assert.Equal(5, new Data.Distribucion.DetPedidoMovil().Search(saved.IdDetPedido).SubTotal);
        saved.statusType = StatusType.Delete;
        new Data.Distribucion.DetPedidoMovil().Save(saved);
        Assert.Null(new Data.Distribucion.DetPedidoMovil().Search(saved.IdDetPedido));
    }

    [Fact]
    public void Tracking_points_get_an_id_and_are_read()
    {
        // A fresh device key lets List filter on IdParametroMobil and expect a single point.
        long device = Db.NewInt();
        var point = new SeguimientoMovil { statusType = StatusType.New, IdParametroMobil = device, IdTipo = 2, Fecha = new DateTime(2026, 3, 2, 8, 0, 0), Latitud = "-16.5", Longitud = "-68.1", Bateria = "80", Estado = 1 };
        new Data.Distribucion.SeguimientoMovil().Save(point);

        // Save is expected to assign IdSeguimientoMovil on the passed object.
        Assert.True(point.IdSeguimientoMovil > 0);
        Assert.Equal("80", new Data.Distribucion.SeguimientoMovil().Search(point.IdSeguimientoMovil).Bateria);
        Assert.Single(new Data.Distribucion.SeguimientoMovil().List("IdSeguimientoMovil", "IdParametroMobil = " + device));
    }

    [Fact]
    public void Transfers_are_pending_for_their_destination_until_consolidated_and_then_move_stock()
    {
        // Origin, destination and product codes are all fresh, so stock in both warehouses starts
        // from a known value.
        string origin = "A" + Db.NewId(), destination = "A" + Db.NewId(), product = "P" + Db.NewId();
        // The origin begins with 10 units; the destination has no inventory row.
        Db.Execute("INSERT INTO tblinventarioeditorial (IdProducto, IdAlmacen, Disponibilidad) VALUES (@p, @o, 10)", ("@p", product), ("@o", origin));
        var transfer = new Traspaso { statusType = StatusType.New, IdAlmacenOri = origin, IdAlmacenDes = destination, Descripcion = "Reposición", IdUsuario = "U1" };
        var company = new Company { IdEmpresa = "E1" };
        // Saving the header assigns IdTraspaso, which the line save reads from the same transfer
        // object.
        new Data.Distribucion.Traspaso().Save(transfer, company);
        new Data.Distribucion.DetTraspaso().Save(transfer, new DetailTraspaso { statusType = StatusType.New, IdProducto = product, Cantidad = 4 }, company);

        // Before consolidation the transfer is listed as pending for its destination warehouse,
        // with its 4-unit line loaded.
        var pending = Assert.Single(new Data.Distribucion.Traspaso().ListByAlmacen(destination, relTraspaso.DetailTraspaso));
        var line = Assert.Single(pending.collectionDetTraspaso);
        Assert.Equal((transfer.IdTraspaso, product, 4.0), (pending.IdTraspaso, line.IdProducto, line.Cantidad));
        Assert.Equal(origin, new Data.Distribucion.Traspaso().Search(transfer.IdTraspaso).IdAlmacenOri);
        Assert.Single(new Data.Distribucion.Traspaso().List("IdTraspaso", "IdTraspaso = " + transfer.IdTraspaso));
        Assert.Equal(product, new Data.Distribucion.DetTraspaso().Search(line.IdDetTraspaso).IdProducto);
        Assert.Single(new Data.Distribucion.DetTraspaso().List("IdDetTraspaso", "IdTraspaso = " + transfer.IdTraspaso));

        pending.statusType = StatusType.Update;
        pending.IdUsuario = "U2";
        // Consolidation marks the transfer as handled, so it disappears from the destination's
        // pending list.
        new Data.Distribucion.Traspaso().ConsolidarTraspaso(pending);

        Assert.Empty(new Data.Distribucion.Traspaso().ListByAlmacen(destination));
        // Both warehouses get rows in tblalmacenes before their stock is read.
        Db.Execute("INSERT INTO tblalmacenes (IdAlmacen) VALUES (@o), (@d)", ("@o", origin), ("@d", destination));
        // Stock moved by the transfer: origin 10 − 4 = 6, destination 0 + 4 = 4.
        Assert.Equal(6, new Data.Distribucion.Stock().getStock(origin).Single().stock);
        Assert.Equal(4, new Data.Distribucion.Stock().getStock(destination).Single().stock);
    }

    [Fact]
    public void Reasons_are_saved_listed_and_searched()
    {
        long id = Db.NewInt();
        // Reasons use a caller-chosen numeric key.
        var reason = new Entidades.Distribucion.Motivo { statusType = StatusType.New, IdMotivo = id, Descripcion = "Sin dinero" };
        new Data.Distribucion.Motivo().Save(reason);

        Assert.Equal("Sin dinero", new Data.Distribucion.Motivo().Search(id).Descripcion);
        Assert.Contains(new Data.Distribucion.Motivo().List(), m => m.IdMotivo == id);

        reason.statusType = StatusType.Modified;
        reason.Descripcion = "Cerrado";
        new Data.Distribucion.Motivo().Save(reason);
        Assert.Equal("Cerrado", new Data.Distribucion.Motivo().Search(id).Descripcion);
        reason.statusType = StatusType.Delete;
        new Data.Distribucion.Motivo().Save(reason);
        Assert.Null(new Data.Distribucion.Motivo().Search(id));
    }

    [Fact]
    public void Catalogue_lists_read_their_tables()
    {
        long number = Db.NewInt();
        string key = "K" + number;
        // A single Execute runs four inserts; @n fills numeric key columns and @k fills text key
        // columns.
        Db.Execute("INSERT INTO tblrutas VALUES (@n, 'Ruta Norte'); INSERT INTO tblorigen VALUES (@k, 'Importado'); INSERT INTO tbltiponegocios VALUES (@n, 'Librería'); INSERT INTO tblclientediames (IdCliente) VALUES (@k)", ("@n", number), ("@k", key));

        Assert.Equal("Ruta Norte", new Data.Distribucion.Rutas().GetRutas().Single(r => r.IdRuta == number).Nombre);
        Assert.Equal("Importado", new Data.Distribucion.Origen().GetOrigenes().Single(o => o.IdOrigen == key).Descripcion);
        Assert.Equal("Librería", new Data.Distribucion.TipoNegocio().GetTiposNegocios().Single(t => t.IdNegocio == number).Nombre);
        // Only the client column is filled, so the check is limited to the row being listed.
        Assert.Contains(new Data.Distribucion.ProgramacionCliente().GetClienteDiaMes(), p => p.IdCliente == key);
    }

    [Fact]
    public void Carriers_are_saved_listed_when_active_and_searched()
    {
        string id = "T" + Db.NewId();
        // Estado is not set, and the value read back must be 1.
        new Data.Distribucion.Transportista().Save(new VendedorDistribucion { statusType = StatusType.New, idVendedor = id, nombre = "Flota Sur", telefono = "555", direccion = "Km 5", referencia = "Galpón" });

        var found = new Data.Distribucion.Transportista().Search(id);
        Assert.Equal(("Flota Sur", "555", "Galpón", 1), (found.Nombre, found.Telefono, found.Referencia, found.Estado));
        // Listing the active carriers must include the new one, which shows that the default state
        // counts as active.
        Assert.Contains(new Data.Distribucion.Transportista().ListByTransportista(), t => t.IdTransportista == id);
    }

    [Fact]
    public void Sellers_are_saved_and_found_by_branch_id_and_device()
    {
        int number = Db.NewInt();
        // Every key is built from one number, so the branch holds only the two sellers saved here
        // and the IMEI maps to one seller.
        string id = number.ToString(), branch = "S" + id, imei = "IMEI-V" + id, other = "V" + id;
        // Both data classes write sellers with the same entity type, and List, Search and
        // SearchByImei are checked through each class.
        new Data.Base.Vendedor().Save(new VendedorDistribucion { statusType = StatusType.Insert, idVendedor = id, idSucursal = branch, nombre = "Vera", direccion = "Calle 8", telefono = "777", referencia = "Centro", email = "v@x.bo" });
        new Data.Distribucion.VendedorDistribucion().Save(new VendedorDistribucion { statusType = StatusType.Add, idVendedor = other, idSucursal = branch, nombre = "Otto" });
        // The warehouse assignment and the device row that links the IMEI to the seller exist only
        // as raw inserts.
        Db.Execute("INSERT INTO tblalmacenvendedor VALUES (@v, 'A1'); INSERT INTO tblparametromobil (IdCodigo, Imei, IdVendedor) VALUES (@n, @i, @v)", ("@v", id), ("@n", number), ("@i", imei));

        // The Base lookup takes the seller's numeric id, here the same number as its text key.
        var seller = new Data.Base.Vendedor().Search(number);
        Assert.Equal((branch, "Vera", "Calle 8", "777", "Centro", "v@x.bo"), (seller.idSucursal, seller.nombre, seller.direccion, seller.telefono, seller.referencia, seller.email));
        Assert.Equal(2, new Data.Base.Vendedor().List(branch).Count);
        Assert.Contains(new Data.Base.Vendedor().ListVendedores(), v => v.idVendedor == other);
        Assert.Equal("Vera", new Data.Base.Vendedor().SearchByImei(imei).nombre);
        Assert.Equal("Otto", new Data.Distribucion.VendedorDistribucion().Search(other).nombre);
        // The branch code is placed inside quotes in the filter because IdSucursal is a text
        // column.
        Assert.Equal(2, new Data.Distribucion.VendedorDistribucion().List("IdVendedor", "IdSucursal = '" + branch + "'").Count);
        Assert.Equal(id, new Data.Distribucion.VendedorDistribucion().SearchByImei(imei).idVendedor);
    }
}
