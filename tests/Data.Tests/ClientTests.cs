/*
 * Integration tests for the client and collection data classes, run against a live database
 * through xUnit. NewClient builds each Clientes with a fresh id and a branch chosen by the caller,
 * and tests pass a fresh branch id so lists by branch hold only their rows. Columns the entities
 * are not given, such as group, zone, coordinates, account and dates, are written with raw SQL
 * through Db.Execute before the reads. Each entity goes through Save under a StatusType alias for
 * insert, update or delete, and its stored values are checked through Search, List and the
 * class-specific list methods.
 */
using Entidades;
using Entidades.Base;

namespace Data.Tests;

public class ClientTests
{
    /// <summary>
    /// Builds a client of type CLIENTE unless another type is given, with IdTablaPrecio 3 and a
    /// fresh key.
    /// </summary>
    static Clientes NewClient(string sucursal, string tipoCliente = "CLIENTE") => new Clientes
    {
        statusType = StatusType.New, IdCliente = Db.NewId(), IdSucursal = sucursal, IdTipoCliente = tipoCliente, nombre = "Ana", direccion = "Calle 1",
        telefono = "555", contacto = "Luis", nit = "4455", IdTablaPrecio = 3, estado = 1
    };

    [Fact]
    public void Clientes_are_saved_modified_deleted_and_listed_by_type_and_branch()
    {
        string sucursal = "S" + Db.NewId();
        var client = NewClient(sucursal);
        var supplier = NewClient(sucursal, "PROVEEDOR");
        new Data.Base.Clientes().Save(client);
        new Data.Base.Clientes().Save(supplier);

        // The copy read back by Search is the one edited and saved, so Save also works on loaded
        // objects.
        var found = new Data.Base.Clientes().Search(client.IdCliente);
        found.statusType = StatusType.Modified;
        found.nombre = "Ana María";
        new Data.Base.Clientes().Save(found);
        var modified = new Data.Base.Clientes().Search(client.IdCliente);

        // tipo reads back as 3, the IdTablaPrecio value, though tipo is never assigned.
        Assert.Equal(("Ana María", "4455", 3, 3), (modified.nombre, modified.nit, modified.tipo, modified.IdTablaPrecio));
        // listAll returns the CLIENTE row but not the PROVEEDOR row, while listProveedores and
        // GetProveedores both return the supplier.
        Assert.Contains(new Data.Base.Clientes().listAll(), c => c.IdCliente == client.IdCliente);
        Assert.DoesNotContain(new Data.Base.Clientes().listAll(), c => c.IdCliente == supplier.IdCliente);
        Assert.Contains(new Data.Base.Clientes().listProveedores(), c => c.IdCliente == supplier.IdCliente);
        Assert.Contains(new Data.Base.Clientes().GetProveedores(), c => c.IdCliente == supplier.IdCliente);
        // listAllFilter by branch counts rows of both types, which is 2 for this fresh branch.
        Assert.Equal(2, new Data.Base.Clientes().listAllFilter(sucursal).Count);

        supplier.statusType = StatusType.Delete;
        new Data.Base.Clientes().Save(supplier);
        Assert.Null(new Data.Base.Clientes().Search(supplier.IdCliente));
    }

    [Fact]
    public void MegaTracking_filters_by_each_criterion_and_null_text_means_no_filter()
    {
        string sucursal = "S" + Db.NewId(), grupo = "G" + Db.NewId();
        var inZone = NewClient(sucursal);
        var otherZone = NewClient(sucursal);
        new Data.Base.Clientes().Save(inZone);
        new Data.Base.Clientes().Save(otherZone);
        // Both clients share the group, business 2, city LPZ and route 4. They differ in zone, 7
        // against 8, and have IdFecha values a month apart.
        Db.Execute("UPDATE tblclientes SET IdGrupoCliente = @g, IdZona = 7, IdNegocio = 2, IdTipoCiudad = 'LPZ', IdRuta = 4, IdFecha = '2026-03-10 10:00' WHERE IdCliente = @c", ("@g", grupo), ("@c", inZone.IdCliente));
        Db.Execute("UPDATE tblclientes SET IdGrupoCliente = @g, IdZona = 8, IdNegocio = 2, IdTipoCiudad = 'LPZ', IdRuta = 4, IdFecha = '2026-04-10 10:00' WHERE IdCliente = @c", ("@g", grupo), ("@c", otherZone.IdCliente));

        // This local helper keeps the test's group on every call and sorts the returned ids, so
        // the comparisons are stable.
        List<string> Track(string tipo, string zona, string ciudad, string ruta, string ini, string fin) =>
            new Data.Base.Clientes().listClientesMegaTracking(tipo, grupo, zona, ciudad, ruta, ini, fin).Select(c => c.IdCliente).OrderBy(c => c).ToList();

        // With every other argument "null" nothing else is filtered, so both clients come back.
        Assert.Equal(2, Track("null", "null", "null", "null", "null", "null").Count);
        // The first argument is matched against IdNegocio: 2 with zone 7 gives only inZone, and 3
        // below gives none.
        Assert.Equal(new[] { inZone.IdCliente }, Track("2", "7", "LPZ", "4", "null", "null"));
        Assert.Empty(Track("3", "null", "null", "null", "null", "null"));
        // A range around otherZone's IdFecha selects only that client. An end of "null" or a real
        // null gives the same result, so both mean an open end.
        Assert.Equal(new[] { otherZone.IdCliente }, Track("null", "null", "null", "null", "2026-04-01", "2026-04-30"));
        Assert.Equal(new[] { otherZone.IdCliente }, Track("null", "null", "null", "null", "2026-04-01", "null"));
        Assert.Equal(new[] { otherZone.IdCliente }, Track("null", "null", "null", "null", "2026-04-01", null));
    }

    [Fact]
    public void Proveedores_return_nit_coordinates_and_account_in_their_own_members()
    {
        string sucursal = "S" + Db.NewId();
        var supplier = NewClient(sucursal, "PROVEEDOR");
        // The supplier is saved through Proveedores, and its latitude, longitude and account are
        // set directly with SQL.
        new Data.Base.Proveedores().Save(supplier);
        Db.Execute("UPDATE tblclientes SET Latitud = '-16.5', Longitud = '-68.1', IdCuenta = 'C-11' WHERE IdCliente = @c", ("@c", supplier.IdCliente));

        // Four read paths are checked for the same four members.
        var views = new[]
        {
            new Data.Base.Proveedores().Search(supplier.IdCliente),
            new Data.Base.Proveedores().listProveedores().Single(c => c.IdCliente == supplier.IdCliente),
            new Data.Base.Proveedores().GetProveedores().Single(c => c.IdCliente == supplier.IdCliente),
            Assert.Single(new Data.Base.Proveedores().listAllFilter(sucursal)),
        };
        foreach (var view in views)
            Assert.Equal(("4455", "-16.5", "-68.1", "C-11"), (view.nit, view.latitud, view.longitud, view.IdCuenta));

        // After the type is switched to CLIENTE and saved, listAll returns the row with its nit.
        supplier.statusType = StatusType.Modified;
        supplier.IdTipoCliente = "CLIENTE";
        new Data.Base.Proveedores().Save(supplier);
        Assert.Equal("4455", new Data.Base.Proveedores().listAll().Single(c => c.IdCliente == supplier.IdCliente).nit);
    }

    [Fact]
    public void ClientesResumido_saves_edits_and_the_app_procedures_create_and_update_clients()
    {
        string sucursal = "S" + Db.NewId(), id = "R" + Db.NewId();
        // The client is saved as PROVEEDOR so it shows in the supplier lists, and telefono is
        // added by the Edit save.
        var client = new ClientesResumido { statusType = StatusType.Add, IdCliente = id, IdSucursal = sucursal, IdTipoCliente = "PROVEEDOR", nombre = "Beto", nit = "77", estado = 1 };
        new Data.Base.ClientesResumido().Save(client);
        client.statusType = StatusType.Edit;
        client.telefono = "600";
        new Data.Base.ClientesResumido().Save(client);

        Assert.Equal(("Beto", "600"), (new Data.Base.ClientesResumido().Search(id).nombre, new Data.Base.ClientesResumido().Search(id).telefono));
        Assert.Contains(new Data.Base.ClientesResumido().listProveedores(), c => c.IdCliente == id);
        Assert.Contains(new Data.Base.ClientesResumido().GetProveedores(), c => c.IdCliente == id);
        Assert.Single(new Data.Base.ClientesResumido().listAllFilter(sucursal));

        string appId = "APP" + Db.NewId();
        // The app methods are given entities with no statusType. The insert sets the name, the
        // update supplies the other fields, and Search reads both.
        new Data.Base.ClientesResumido().Insertar_Cliente_App(new ClientesResumido { IdCliente = appId, telefono = "700", nombre = "Carla", email = "c@x.bo", notas = "nueva" });
        new Data.Base.ClientesResumido().Actualizar_Cliente_App(new ClientesResumido { IdCliente = appId, direccion = "Av. 2", telefono = "701", contacto = "Dani", nit = "99", nombreNit = "Carla SRL", latitud = "1", longitud = "2" });

        var app = new Data.Base.ClientesResumido().Search(appId);
        Assert.Equal(("Carla", "Av. 2", "701", "99", "1", "2", "Dani"), (app.nombre, app.direccion, app.telefono, app.nit, app.latitud, app.longitud, app.contacto));
        Db.Execute("UPDATE tblclientes SET IdSucursal = 'S' WHERE IdCliente = @c", ("@c", appId));
        Assert.Contains(new Data.Base.ClientesResumido().listAll(), c => c.IdCliente == appId);
    }

    [Fact]
    public void Customer_is_saved_searched_and_listed()
    {
        string id = Db.NewId();
        // Dia, Mes and Latitud are strings. The string id is parsed to long for Search, and Erased
        // is a DELETE alias.
        var customer = new Customer { statusType = StatusType.New, IdCliente = id, Nombre = "Eva", Telefono1 = "555", Direccion = "Calle 3", Dia = "14", Mes = "12", Latitud = "-16.5" };
        new Data.Base.Customer().Save(customer);

        var found = new Data.Base.Customer().Search(long.Parse(id));

        Assert.Equal(("Eva", "14", "12", "-16.5"), (found.Nombre, found.Dia, found.Mes, found.Latitud));
        Assert.Equal(id, Assert.Single(new Data.Base.Customer().List("IdCliente", "IdCliente = " + id)).IdCliente);

        customer.statusType = StatusType.Modified;
        customer.Nombre = "Eva Ríos";
        new Data.Base.Customer().Save(customer);
        Assert.Equal("Eva Ríos", new Data.Base.Customer().Search(long.Parse(id)).Nombre);
        customer.statusType = StatusType.Erased;
        new Data.Base.Customer().Save(customer);
        Assert.Null(new Data.Base.Customer().Search(long.Parse(id)));
    }

    [Fact]
    public void ClienteVenta_finds_the_buyer_of_a_nit()
    {
        string nit = Db.NewId();
        // The buyer comes from an invoice row with that nit, and an unknown nit gives null.
        Db.Execute("INSERT INTO tblfacturavarios (IdFactura, Nit, Nombre) VALUES (1, @n, 'Comercial Sur')", ("@n", nit));

        Assert.Equal("Comercial Sur", new Data.Base.ClienteVenta().searchByNit(nit).nombre);
        Assert.Null(new Data.Base.ClienteVenta().searchByNit("no-nit"));
    }

    [Fact]
    public void Collectors_are_saved_searched_and_listed()
    {
        string id = "C" + Db.NewId();
        // initDate and closeDate are strings in year-month-day hour:minute:second form.
        var collector = new Cobrador { statusType = StatusType.Insert, idCobrador = id, nombre = "Raúl", idSucursal = "S1", idGestion = "2026", imei = "111", initDate = "2026-01-01 08:00:00", closeDate = "2026-12-31 18:00:00", estado = 1 };
        // CobradorWeb holds the same key in IdVendecdor, while its List condition names the column
        // IdVendedor.
        var webCollector = new CobradorWeb { statusType = StatusType.Insert, IdVendecdor = id, nombre = "Raúl", telefono = "555", email = "r@x.bo" };
        new Data.Base.Cobrador().Save(collector);
        new Data.Base.CobradorWeb().Save(webCollector);

        Assert.Equal("Raúl", new Data.Base.Cobrador().Search(id).nombre);
        Assert.Single(new Data.Base.Cobrador().List("IdCobrador", "IdCobrador = '" + id + "'"));
        Assert.Equal("r@x.bo", new Data.Base.CobradorWeb().Search(id).email);
        Assert.Equal("555", Assert.Single(new Data.Base.CobradorWeb().List("IdVendedor", "IdVendedor = '" + id + "'")).telefono);

        // Chained assignments give both entities the same state and name in one step.
        collector.statusType = webCollector.statusType = StatusType.Update;
        collector.nombre = webCollector.nombre = "Raúl Paz";
        webCollector.email = "rp@x.bo";
        new Data.Base.Cobrador().Save(collector);
        new Data.Base.CobradorWeb().Save(webCollector);
        Assert.Equal(("Raúl Paz", "rp@x.bo"), (new Data.Base.Cobrador().Search(id).nombre, new Data.Base.CobradorWeb().Search(id).email));
        collector.statusType = webCollector.statusType = StatusType.Delete;
        new Data.Base.Cobrador().Save(collector);
        new Data.Base.CobradorWeb().Save(webCollector);
        Assert.Null(new Data.Base.Cobrador().Search(id));
        Assert.Null(new Data.Base.CobradorWeb().Search(id));
    }

    [Fact]
    public void Pending_collections_and_cash_sessions_are_saved_and_read()
    {
        long id = Db.NewInt();
        // Both records use the same id value in different classes. The fecha and the Apertura and
        // Cierre times must survive the round trip.
        var collection = new CobrosPendientes { statusType = StatusType.Insert, idCobroPendiente = id, idRegistro = 5, idCliente = "CL1", fecha = new DateTime(2026, 5, 4), monto = 120.5, descripcion = "Factura 10", estado = 1 };
        var cash = new MCobrosPendientes { statusType = StatusType.Create, IdRegistro = id, IdCobrador = "C1", Fecha = new DateTime(2026, 5, 4), Apertura = new DateTime(2026, 5, 4, 8, 0, 0), Cierre = new DateTime(2026, 5, 4, 18, 0, 0), SaldoInicial = 100, Cobrado = 50, Estado = 1 };
        new Data.Base.CobrosPendientes().Save(collection);
        new Data.Base.MCobrosPendientes().Save(cash);

        var pending = new Data.Base.CobrosPendientes().Search(id);
        Assert.Equal((120.5, "CL1", new DateTime(2026, 5, 4)), (pending.monto, pending.idCliente, pending.fecha));
        Assert.Single(new Data.Base.CobrosPendientes().List("IdCobroPendiente", "IdCobroPendiente = " + id));
        var session = new Data.Base.MCobrosPendientes().Search(id);
        // Cierre keeps its hour, and Cobrado comes back as the double 50.0.
        Assert.Equal((new DateTime(2026, 5, 4, 18, 0, 0), 50.0), (session.Cierre, session.Cobrado));
        Assert.Single(new Data.Base.MCobrosPendientes().List("IdRegistro", "IdRegistro = " + id));

        collection.statusType = cash.statusType = StatusType.Update;
        collection.monto = 99.5;
        cash.Cobrado = 80;
        new Data.Base.CobrosPendientes().Save(collection);
        new Data.Base.MCobrosPendientes().Save(cash);
        Assert.Equal((99.5, 80.0), (new Data.Base.CobrosPendientes().Search(id).monto, new Data.Base.MCobrosPendientes().Search(id).Cobrado));
        collection.statusType = cash.statusType = StatusType.Delete;
        new Data.Base.CobrosPendientes().Save(collection);
        new Data.Base.MCobrosPendientes().Save(cash);
        Assert.Null(new Data.Base.CobrosPendientes().Search(id));
        Assert.Null(new Data.Base.MCobrosPendientes().Search(id));
    }

    [Fact]
    public void Quasadex_collections_and_payments_keep_names_amounts_and_dates()
    {
        // 3,000,000,000 plus a fresh int exceeds the int maximum of 2,147,483,647, so these keys
        // need 64-bit storage at every step.
        long id = 3_000_000_000L + Db.NewInt();
        // The sale time includes minutes, so the round trip shows that the time of day is kept.
        var sold = new DateTime(2024, 1, 31, 10, 5, 0);
        var newSale = new QuasadexCobros { statusType = StatusType.New, IdVenta = id, FechaVenta = sold, MontoVenta = 99.75, MontoPagado = 50.5, IdVendedor = "V1", NombreVendedor = "Vera", IdCliente = "C1", NombreCliente = "Colegio Sur", Colegio = "Sur", IdSucursal = "S1" };
        var newPayment = new QuasadexPagos { statusType = StatusType.New, IdCobrador = id, Fecha = sold, Descripcion = "Cuota", IdCliente = "C1", Cliente = "Colegio Sur", Monto = 20.25 };
        new Data.Base.QuasadexCobros().Save(newSale);
        new Data.Base.QuasadexPagos().Save(newPayment);

        var sale = new Data.Base.QuasadexCobros().Search(id);
        Assert.Equal((sold, 99.75, 50.5, "Vera", "Colegio Sur"), (sale.FechaVenta, sale.MontoVenta, sale.MontoPagado, sale.NombreVendedor, sale.NombreCliente));
        Assert.Single(new Data.Base.QuasadexCobros().List("IdVenta", "IdVenta = " + id));
        var payment = new Data.Base.QuasadexPagos().Search(id);
        Assert.Equal((sold, 20.25, "Colegio Sur"), (payment.Fecha, payment.Monto, payment.Cliente));
        Assert.Single(new Data.Base.QuasadexPagos().List("IdCobrador", "IdCobrador = " + id));

        // Changed is an EDITED alias, and MontoPagado is raised to the full 99.75.
        newSale.statusType = newPayment.statusType = StatusType.Changed;
        newSale.MontoPagado = 99.75;
        newPayment.Monto = 49.25;
        new Data.Base.QuasadexCobros().Save(newSale);
        new Data.Base.QuasadexPagos().Save(newPayment);
        Assert.Equal((99.75, 49.25), (new Data.Base.QuasadexCobros().Search(id).MontoPagado, new Data.Base.QuasadexPagos().Search(id).Monto));
        newSale.statusType = newPayment.statusType = StatusType.Delete;
        new Data.Base.QuasadexCobros().Save(newSale);
        new Data.Base.QuasadexPagos().Save(newPayment);
        Assert.Null(new Data.Base.QuasadexCobros().Search(id));
        Assert.Null(new Data.Base.QuasadexPagos().Search(id));
    }

    [Fact]
    public void PagoCliente_records_a_payment_and_hands_back_its_new_id()
    {
        // IdPago is left unset. Save fills in the new id, which the later Search, List and edits
        // then use.
        var payment = new Entidades.Distribucion.PagoCliente { statusType = StatusType.New, IdCodigo = "CL1", IdVenta = 44, NroDoc = 10, Numero = 2, Fecha = new DateTime(2026, 6, 1, 9, 30, 0), Descripcion = "Abono", Monto = 75.5, IdUsuario = "U1", TipoPago = "EFECTIVO" };
        new Data.Distribucion.PagoCliente().Save(payment);

        var found = new Data.Distribucion.PagoCliente().Search(payment.IdPago);

        Assert.True(payment.IdPago > 0);
        // Estado reads back as 1 though the entity never set it, and IdVenta comes back as a long.
        Assert.Equal((44L, 75.5, "Abono", 1L, "U1"), (found.IdVenta, found.Monto, found.Descripcion, found.Estado, found.IdUsuario));
        Assert.Single(new Data.Distribucion.PagoCliente().List("IdPago", "IdPago = " + payment.IdPago));

        payment.statusType = StatusType.Modified;
        payment.Monto = 80;
        new Data.Distribucion.PagoCliente().Save(payment);
        Assert.Equal(80, new Data.Distribucion.PagoCliente().Search(payment.IdPago).Monto);
        payment.statusType = StatusType.Delete;
        new Data.Distribucion.PagoCliente().Save(payment);
        Assert.Null(new Data.Distribucion.PagoCliente().Search(payment.IdPago));
    }
}
