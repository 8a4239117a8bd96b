/*
 * Integration tests that drive the invoicing, point-of-sale, kitchen and delivery data classes
 * against a live MySQL database and check every write by reading it back through the same classes.
 * Each test draws its own keys from Db.NewInt or Db.NewId, so its queries can pick out its own
 * rows among whatever else the shared tables hold. Rows change through Save, where the entity's
 * statusType chooses insert, update or delete, and Search, List or a dedicated getter then
 * confirms the result. Sync tests follow one order: read the pending list, write a copy with the
 * Sync method, then mark rows with the Actualizar method and check they leave the list.
 */
using Entidades;
using Entidades.Base;

namespace Data.Tests;

public class InvoicingTests
{
    /// <summary>
    /// Builds a complete local invoice in the NEW state under the given key; every other field is
    /// fixed, so two calls differ only in IdFactura.
    /// </summary>
    static FacturaLocal NewInvoice(long id) => new FacturaLocal
    {
        statusType = StatusType.NEW, IdFactura = id, IdEmpresa = "E1", IdDosificacion = 7, IdSucursal = "S1", IdTurno = 3, Nit = "1020", Nombre = "Ana",
        NroAutorizacion = 4001, FechaEmision = new DateTime(2026, 3, 2, 10, 0, 0), FechaLimite = new DateTime(2026, 12, 31), TotalFactura = 150.5m,
        ImporteNeto = 150.5m, Estado = 1, IdUsuario = "U1", IdFecha = new DateTime(2026, 3, 2), Ticket = 12, Numero = 34, Servicio = 5.5m, IdAlmacen = "A1", Tarjeta = 20m
    };

    /// <summary>
    /// Two invoices are saved so that editing and deleting the second can be checked not to touch
    /// the first.
    /// </summary>
    [Fact]
    public void Local_invoices_are_saved_read_copied_for_sync_and_marked_synced()
    {
        // NewInt keeps keys inside the INT range and widens here to long; both keys come from the
        // shared counter and differ from any other test's.
        long id = Db.NewInt(), other = Db.NewInt();
        new Data.Base.FacturaLocal().Save(NewInvoice(id));
        var invoice = NewInvoice(other);
        new Data.Base.FacturaLocal().Save(invoice);

        var saved = new Data.Base.FacturaLocal().Search(id);
        // Reads back the fields that are easy to lose in a mapping: amounts as decimals (150.5,
        // 5.5, 20), the ticket and number, and the warehouse code.
        Assert.Equal((150.5m, 12, 34, 5.5m, "A1", 20m), (saved.TotalFactura, saved.Ticket, saved.Numero, saved.Servicio, saved.IdAlmacen, saved.Tarjeta));
        // EDIT on the same object makes Save update the existing row instead of inserting, which
        // the following Search of 'other' confirms.
        invoice.statusType = StatusType.EDIT;
        invoice.Nombre = "Ana Paz";
        new Data.Base.FacturaLocal().Save(invoice);
        Assert.Equal("Ana Paz", new Data.Base.FacturaLocal().Search(other).Nombre);
        // DELETE removes the row, so Search is expected to return null rather than an empty
        // invoice.
        invoice.statusType = StatusType.DELETE;
        new Data.Base.FacturaLocal().Save(invoice);
        Assert.Null(new Data.Base.FacturaLocal().Search(other));
        // The first invoice still carries the original name, which shows that the edit and delete
        // affected only the second key.
        Assert.Equal("Ana", Assert.Single(new Data.Base.FacturaLocal().List("IdFactura", "IdFactura = " + id)).Nombre);
        // A newly saved invoice is expected to appear in the pending list without any extra step.
        var pending = new Data.Base.FacturaLocal().GetFacturasLocalForSync().Single(f => f.IdFactura == id);

        // The pending row is rewritten as a copy: a fresh key, the old key kept in
        // IdFacturaAnterior, and EstadoSync set to 1.
        long copy = Db.NewInt();
        pending.IdFacturaAnterior = pending.IdFactura;
        pending.IdFactura = copy;
        pending.EstadoSync = 1;
        new Data.Base.FacturaLocal().SyncFacturaLocal(pending);
        // The copy is found under its new key and still links to the original id and keeps
        // authorization number 4001.
        Assert.Equal((id, 4001L), (new Data.Base.FacturaLocal().Search(copy).IdFacturaAnterior, new Data.Base.FacturaLocal().Search(copy).NroAutorizacion));

        // The marking call takes no argument, so the assertion checks only that this test's
        // invoice has left the pending list.
        new Data.Base.FacturaLocal().ACtualizarFacturaLocalSync();
        Assert.DoesNotContain(new Data.Base.FacturaLocal().GetFacturasLocalForSync(), f => f.IdFactura == id);
    }

    /// <summary>
    /// Invoice lines keep text keys for branch and product; the invoice key is a fresh number with
    /// no invoice row behind it.
    /// </summary>
    [Fact]
    public void Invoice_lines_with_text_codes_are_saved_read_and_copied_for_sync()
    {
        long id = Db.NewInt(), factura = Db.NewInt();
        var line = new DetFacturaLocal { statusType = StatusType.New, IdDetFactura = id, IdFactura = factura, IdEmpresa = "E1", IdDosificacion = 7, IdSucursal = "SUC-A", IdProducto = "LIB-001", Precio = 20, Cantidad = 3, SubTotal = 60 };
        new Data.Base.DetFacturaLocal().Save(line);

        // Text codes and the 60 subtotal (3 × 20, as supplied) must round-trip unchanged.
        Assert.Equal(("SUC-A", "LIB-001", 60m), (new Data.Base.DetFacturaLocal().Search(id).IdSucursal, new Data.Base.DetFacturaLocal().Search(id).IdProducto, new Data.Base.DetFacturaLocal().Search(id).SubTotal));
        Assert.Single(new Data.Base.DetFacturaLocal().List("IdDetFactura", "IdFactura = " + factura));
        var pending = new Data.Base.DetFacturaLocal().GetDetFacturaLocalForSync().Single(d => d.IdDetFactura == id);

        // The pending line is turned into a copy under a new key that points back to the original
        // through IdDetFacturaAnterior.
        pending.IdDetFactura = Db.NewInt();
        pending.IdDetFacturaAnterior = id;
        pending.Descripcion = "copia";
        new Data.Base.DetFacturaLocal().SyncDetFacturaLocal(pending);
        // Only the copy carries the changed description, which confirms that SyncDetFacturaLocal
        // inserts rather than updating the original.
        Assert.Equal("copia", new Data.Base.DetFacturaLocal().Search(pending.IdDetFactura).Descripcion);

        // Editing goes through the original object, so the update hits key 'id' and not the copy.
        line.statusType = StatusType.Modified;
        line.SubTotal = 40;
        new Data.Base.DetFacturaLocal().Save(line);
        Assert.Equal(40m, new Data.Base.DetFacturaLocal().Search(id).SubTotal);
        line.statusType = StatusType.Erased;
        new Data.Base.DetFacturaLocal().Save(line);
        Assert.Null(new Data.Base.DetFacturaLocal().Search(id));
    }

    [Fact]
    public void Shifts_synced_get_a_new_id_and_are_listed_for_sync()
    {
        // A unique branch code is the only field that distinguishes this shift from others in the
        // pending list.
        string sucursal = "S" + Db.NewId();
        var shift = new TurnoLocal { IdEmpresa = "E1", IdSucursal = sucursal, FechaTurno = new DateTime(2026, 3, 2), FechaApertura = new DateTime(2026, 3, 2, 8, 0, 0), FechaCierre = new DateTime(2026, 3, 2, 20, 0, 0), Estado = 1, IdUsuarioA = "U1", IdUsuarioC = "U2", IdFechaA = new DateTime(2026, 3, 2), IdFechaC = new DateTime(2026, 3, 2), IdTurnoAnterior = 9 };
        // SyncTurnoLocal is expected to assign IdTurno on the passed object, which the assertions
        // below rely on.
        new Data.Base.TurnoLocal().SyncTurnoLocal(shift);

        var pending = new Data.Base.TurnoLocal().GetTurnosLocalForSync().Single(t => t.IdSucursal == sucursal);

        Assert.True(shift.IdTurno > 0);
        // The listed row must carry the same generated id, the previous id 9, the closing user and
        // the closing time.
        Assert.Equal((shift.IdTurno, 9L, "U2", new DateTime(2026, 3, 2, 20, 0, 0)), (pending.IdTurno, pending.IdTurnoAnterior, pending.IdUsuarioC, pending.FechaCierre));
    }

    [Fact]
    public void Sales_ledger_rows_synced_are_pending_until_marked()
    {
        // The numeric NIT is the key used to find this ledger row among all pending rows.
        string nit = Db.NewId();
        // In the sales ledger the authorization number is text, unlike the long used on invoices.
        new Data.Base.LibroVentas().SyncLibroVentas(new LibroVentas { IdEmpresa = "E1", IdSucursal = "S1", Nit = nit, Nombre = "Ana", Fecha = new DateTime(2026, 3, 2), NroFactura = 12, NroAutorizacion = "4001", TotalFactura = 80, IdFecha = new DateTime(2026, 3, 2), IdVentaAnterior = 5 });

        var pending = new Data.Base.LibroVentas().GetLibroVentasForSync().Single(v => v.Nit == nit);
        Assert.Equal((12L, "4001", 80m, 5L), (pending.NroFactura, pending.NroAutorizacion, pending.TotalFactura, pending.IdVentaAnterior));

        new Data.Base.LibroVentas().ActualizarLibroVentasSync();
        Assert.DoesNotContain(new Data.Base.LibroVentas().GetLibroVentasForSync(), v => v.Nit == nit);
    }

    [Fact]
    public void Purchase_ledger_rows_read_back_their_previous_id_and_sync_state()
    {
        string nit = Db.NewId();
        new Data.Base.LibroCompras().SyncLibroCompras(new LibroCompras { IdEmpresa = "E1", IdSucursal = "S1", Nit = nit, Nombre = "Proveedor", Fecha = new DateTime(2026, 3, 2), NroFactura = 30, ImporteFactura = 99, Descripcion = "Papel", IdFecha = new DateTime(2026, 3, 2), IdCompraAnterior = 77 });

        var pending = new Data.Base.LibroCompras().GetLibroComprasForSync().Single(c => c.Nit == nit);
        // A freshly synced purchase row reads back with EstadoSync 0, which marks it as pending.
        Assert.Equal(("Papel", 77L, 0), (pending.Descripcion, pending.IdCompraAnterior, pending.EstadoSync));

        new Data.Base.LibroCompras().ActualizarLibroComprasSync();
        Assert.DoesNotContain(new Data.Base.LibroCompras().GetLibroComprasForSync(), c => c.Nit == nit);
    }

    [Fact]
    public void Dosages_are_saved_advanced_and_copied_for_sync()
    {
        long id = Db.NewInt();
        // The dosage starts at number 1 and holds a key string that must be stored and returned
        // unchanged.
        var dossage = new Dossage { statusType = StatusType.Add, IdDosificacion = id, IdEmpresa = "E1", IdSucursal = "S1", Descripcion = "Caja 1", NroAutorizacion = 4001, NroInicial = 1, NroActual = 1, FechaInicio = new DateTime(2026, 1, 1), FechaLimite = new DateTime(2026, 12, 31), Llave = "k3y", Estado = 1 };
        new Data.Base.Dossage().Save(dossage);
        // An entity carrying only the id and NroActual is passed; the assertions show that the
        // update changes NroActual alone and leaves the authorization number and key as they were.
        new Data.Base.Dossage().UpdateDosificacion(new Dossage { IdDosificacion = id, NroActual = 15 });

        var found = new Data.Base.Dossage().GetByIdDosificacion(id);
        Assert.Equal((15L, 4001L, "k3y"), (found.NroActual, found.NroAutorizacion, found.Llave));
        Assert.Single(new Data.Base.Dossage().List("IdDosificacion", "IdDosificacion = " + id));
        var pending = new Data.Base.Dossage().GetDosificacionForSync().Single(d => d.IdDosificacion == id);

        pending.IdDosificacionAnterior = id;
        // SyncDossage is expected to give the pending object a new IdDosificacion, so the copy can
        // be read back under a key other than 'id'.
        new Data.Base.Dossage().SyncDossage(pending);
        Assert.NotEqual(id, pending.IdDosificacion);
        Assert.Equal("Caja 1", new Data.Base.Dossage().GetByIdDosificacion(pending.IdDosificacion).Descripcion);

        // Edit and Delete then act on the original key, not on the copy made above.
        dossage.statusType = StatusType.Edit;
        dossage.Descripcion = "Caja 2";
        new Data.Base.Dossage().Save(dossage);
        Assert.Equal("Caja 2", new Data.Base.Dossage().GetByIdDosificacion(id).Descripcion);
        dossage.statusType = StatusType.Delete;
        new Data.Base.Dossage().Save(dossage);
        Assert.Null(new Data.Base.Dossage().GetByIdDosificacion(id));
    }

    [Fact]
    public void Notifications_are_created_marked_and_found_by_order_line_and_user()
    {
        // Unique user and product codes keep per-user lookups limited to the two notices this test
        // creates.
        string user = "U" + Db.NewId(), product = "P" + Db.NewId();
        long pedido = Db.NewInt(), detalle = Db.NewInt();
        var notice = new NotificacionLocal { statusType = StatusType.New, Tipo = "COCINA", Descripcion = "Listo", Estado = 1, IdPedido = pedido, IdDetPedido = detalle, IdProducto = product, Registrado = new DateTime(2026, 3, 2, 12, 0, 0), IdUsuario = user };
        new Data.Base.NotificacionLocal().Save(notice);
        // A second notice of another type for the same user, with no order, line or product, tests
        // the type filter below.
        new Data.Base.NotificacionLocal().Save(new NotificacionLocal { statusType = StatusType.New, Tipo = "CAJA", Descripcion = "Cobrar", Estado = 1, IdUsuario = user });

        // The lookup by order, line and product returns the first notice with its generated
        // IdNotificacionLocal filled in, which the later Save and Contains use.
        var found = new Data.Base.NotificacionLocal().GetNotificacionLocal(pedido, detalle, product);
        found.statusType = StatusType.Edited;
        found.Estado = 2;
        found.Leido = new DateTime(2026, 3, 2, 12, 5, 0);
        new Data.Base.NotificacionLocal().Save(found);

        var read = new Data.Base.NotificacionLocal().GetNotificacionesByUsuario(user, "COCINA").Single();
        Assert.Equal((2, new DateTime(2026, 3, 2, 12, 5, 0), "Listo"), (read.Estado, read.Leido, read.Descripcion));
        // Of the two notices saved for this user, the one-argument overload is expected to return
        // exactly one.
        Assert.Single(new Data.Base.NotificacionLocal().GetNotificacionesByUsuario(user));
        Assert.Contains(new Data.Base.NotificacionLocal().GetNotificaciones(), n => n.IdNotificacionLocal == found.IdNotificacionLocal);

        found.statusType = StatusType.Delete;
        new Data.Base.NotificacionLocal().Save(found);
        Assert.Null(new Data.Base.NotificacionLocal().GetNotificacionLocal(pedido, detalle, product));
    }

    [Fact]
    public void Time_bands_and_kitchen_stations_with_a_printer_are_listed()
    {
        int band = Db.NewInt();
        string station = "K" + Db.NewId(), silent = "K" + Db.NewId();
        // Raw SQL fills tables that the data classes only read; the values are positional, and
        // only the color is checked.
        Db.Execute("INSERT INTO tbltiempolocal VALUES (@b, 0, 10, 'verde')", ("@b", band));
        // One station has a printer and one has NULL; GetComandaLocal must return the first and
        // leave out the second.
        Db.Execute("INSERT INTO tblcomandalocal VALUES (@s, 'Parrilla', 'EPSON-1'), (@n, 'Barra', NULL)", ("@s", station), ("@n", silent));

        Assert.Equal("verde", new Data.Base.TiempoLocal().GetTiemposLocal().Single(t => t.IdTiempoLocal == band).Color);
        var stations = new Data.Base.ComandaLocal().GetComandaLocal();
        Assert.Equal("EPSON-1", stations.Single(c => c.IdComanda == station).Impresora);
        Assert.DoesNotContain(stations, c => c.IdComanda == silent);
    }

    [Fact]
    public void Table_orders_are_opened_and_listed_with_their_lines()
    {
        string vendedor = "V" + Db.NewId(), product = Db.NewId(), comanda = "C" + Db.NewId();
        Db.Execute("INSERT INTO tblcomandalocal VALUES (@c, 'Cocina', 'EPSON-2')", ("@c", comanda));
        // The product links to the station, which is how the order line later reaches the printer
        // name.
        new Data.Base.ProductLocal().Save(new ProductLocal { statusType = StatusType.NEW, IdProducto = product, IdComanda = comanda, Descripcion = "Sopa", PrecioVenta = 25, PrecioCosto = 10, Estado = 1 });
        // IdPedido is left unset, and Save is expected to assign it, as the assertion IdPedido > 0
        // shows.
        var order = new PedidoFood { statusType = StatusType.New, Nit = "1020", Nombre = "Ana", Descripcion = "Mesa " + vendedor, IdUsuario = "U1", IdVendedor = vendedor };
        new Data.Base.PedidoFood().Save(order);
        new Data.Base.DetPedidoFood().Save(new DetPedidoFood { statusType = StatusType.New, IdPedido = order.IdPedido, IdProducto = product, Cantidad = 2, Precio = 25, IdSucursal = "S1", Descripcion = "Sopa", Estado = 1 });

        // Called with the seller key and relation flags that load the lines and each line's
        // product.
        var mine = Assert.Single(new Data.Base.PedidoFood().ListPedidoFoodByIdUsuario(vendedor, relPedidoFood.const_detpedidofood_object, relDetailPedidoFood.Product));
        var line = Assert.Single(mine.CollectionDetailOrder);

        Assert.True(order.IdPedido > 0);
        // The subtotal is 2 × 25 = 50, the cost is the product's cost price of 10 (not multiplied
        // by the quantity), and the printer comes from the product's station.
        Assert.Equal((50.0, 10.0, "EPSON-2"), (line.SubTotal, line.Costo, line.Product.Impresora));
        // The order total read back is the sum of its single line, 50.
        Assert.Equal(50, new Data.Base.PedidoFood().Search(order.IdPedido).Monto);
        Assert.Contains(new Data.Base.PedidoFood().listAll(), p => p.IdPedido == order.IdPedido);
        Assert.Contains(new Data.Base.PedidoFood().listPorPreparar(new ParametroMobil()), p => p.IdPedido == order.IdPedido);
        Assert.Single(new Data.Base.PedidoFood().List("IdPedido", "IdPedido = " + order.IdPedido));
    }

    [Fact]
    public void Order_lines_move_through_the_kitchen()
    {
        // No order row exists for this key; the line is tied to it only through IdPedido.
        long pedido = Db.NewInt();
        new Data.Base.DetPedidoFood().Save(new DetPedidoFood { statusType = StatusType.New, IdPedido = pedido, IdProducto = "X", Cantidad = 1, Precio = 8, Descripcion = "Café", Estado = 1 });
        var line = Assert.Single(new Data.Base.DetPedidoFood().List("IdDetPedido", "IdPedido = " + pedido));
        // A new line starts at kitchen stage 1.
        Assert.Equal(1, line.Comanda);

        // ActualizarDetalle receives the line's current stage: from 1 it moves to 2 and sets Fin,
        // and from 2 it moves to 3 and sets Entrega.
        new Data.Base.DetPedidoFood().ActualizarDetalle(new PedidosProductosCocina { IdDetPedido = line.IdDetPedido, Comanda = 1 });
        var cooked = new Data.Base.DetPedidoFood().Search(line.IdDetPedido);
        new Data.Base.DetPedidoFood().ActualizarDetalle(new PedidosProductosCocina { IdDetPedido = line.IdDetPedido, Comanda = 2 });
        var delivered = new Data.Base.DetPedidoFood().Search(line.IdDetPedido);

        // After the first step the delivery time is still unset (default), which shows the two
        // stages write different timestamps.
        Assert.Equal((2, default(DateTime)), (cooked.Comanda, cooked.Entrega));
        Assert.NotEqual(default, cooked.Fin);
        Assert.Equal(3, delivered.Comanda);
        Assert.NotEqual(default, delivered.Entrega);
    }

    [Fact]
    public void Deliveries_are_saved_found_by_id_and_listed_by_seller()
    {
        string vendedor = "V" + Db.NewId();
        int first = Db.NewInt(), second = Db.NewInt();
        // Both deliveries share a unique seller so that List(vendedor, "") returns exactly these
        // two; the amounts are fixed, with devuelto 9.5 = 50 − 40.5 supplied rather than computed.
        var deliveries = new[] { first, second }.Select(id => new EnvioFood { statusType = StatusType.New, IdEnvio = id, IdPedido = 5, IdSucursal = "S1", IdCliente = "C1", IdVendedor = vendedor, fecha = new DateTime(2026, 3, 2), pagar = 40.5, pagado = 50, devuelto = 9.5, Estado = 1, IdUsuario = "U1", IdFecha = new DateTime(2026, 3, 2) }).ToList();
        foreach (var delivery in deliveries)
            new Data.Base.EnvioFood().Save(delivery);

        var found = new Data.Base.EnvioFood().Search(first);
        Assert.Equal((vendedor, 40.5, 9.5), (found.IdVendedor, found.pagar, found.devuelto));
        // Order() sorts the returned ids so the comparison does not depend on the query's row
        // order.
        Assert.Equal(new[] { first, second }, new Data.Base.EnvioFood().List(vendedor, "").Select(e => e.IdEnvio).Order());

        deliveries[0].statusType = StatusType.Edit;
        deliveries[0].pagado = 45;
        new Data.Base.EnvioFood().Save(deliveries[0]);
        Assert.Equal(45, new Data.Base.EnvioFood().Search(first).pagado);
        // Only the second delivery is deleted, after the first was edited to pay 45.
        deliveries[1].statusType = StatusType.Delete;
        new Data.Base.EnvioFood().Save(deliveries[1]);
        Assert.Null(new Data.Base.EnvioFood().Search(second));
    }
}
