/*
 * Tests the report classes against a live database. Each test writes rows for one product through
 * a sales or purchase channel, then checks the totals, per-product lines, invoice lists and
 * summaries the reports return. Rows go in through the data classes or by direct SQL, and their
 * dates are placed on a single day from Day, so a report over that day sees only this test's rows.
 * Branch, product and group ids are made unique with Db.NewId or Db.NewInt. Many expected numbers
 * are products of the fixed quantities and prices set in the helpers below.
 */
using Entidades;
using Entidades.Base;

namespace Data.Tests;

public class ReportTests
{
    /// <summary>A day no other test writes on, so that range reports see only this test's rows.</summary>
    static DateTime Day() => new DateTime(2040, 1, 1).AddDays(Db.NewInt() % 30000);

    /// <summary>
    /// Formats a day as yyyy-MM-dd, the text the report methods take for each end of a range.
    /// Passing the same text as both ends asks for that one day.
    /// </summary>
    static string Text(DateTime day) => day.ToString("yyyy-MM-dd");

    /// <summary>
    /// Saves an active product in the given group and returns its new id, which starts with P.
    /// </summary>
    static string SaveProduct(string grupo)
    {
        string id = "P" + Db.NewId();
        new Data.Base.Product().Save(new Entidades.Base.Product { statusType = StatusType.NEW, IdProducto = id, IdGrupo = grupo, descripcion = "Libro " + id, estado = 1 });
        return id;
    }

    static long SavePurchase(DateTime day, string sucursal, decimal monto, string proveedor, string producto)
    {
        // Save fills in IdCompra, which the detail line, the update below and the caller all use.
        var purchase = new Entidades.Inventario.Compra { statusType = StatusType.Create, IdCliente = proveedor, IdSucursal = sucursal, MontoCompra = monto, IdAlmacen = "A1", Estado = 1, Fecha = day };
        new Data.Inventario.Compra().Save(purchase);
        // This line's SubTotal 4 and Cantidad 5 are what the purchase report later shows as cost 4
        // and subtotal 20.
        new Data.Inventario.DetCompra().Save(new Entidades.Inventario.DetailCompras { statusType = StatusType.Create, IdCompra = purchase.IdCompra, IdProducto = producto, SubTotal = 4, Cantidad = 5 });
        // Overwrites IdFecha with 09:00 on day, so range reports over Text(day) match this
        // purchase whatever Save stored there.
        Db.Execute("UPDATE tblcompraeditorial SET IdFecha = @d WHERE IdCompra = @c", ("@d", day.AddHours(9)), ("@c", purchase.IdCompra));
        return purchase.IdCompra;
    }

    /// <summary>
    /// Records a local invoice with one line of 3 units at 10. estado 0 gives a voided invoice that
    /// the local totals must ignore.
    /// </summary>
    static void SaveLocalInvoice(DateTime day, string sucursal, string empresa, decimal neto, string producto, long estado = 1)
    {
        long id = Db.NewInt();
        new Data.Base.FacturaLocal().Save(new FacturaLocal { statusType = StatusType.NEW, IdFactura = id, IdDosificacion = 1, IdEmpresa = empresa, IdSucursal = sucursal, ImporteNeto = neto, Estado = estado, FechaEmision = day, IdFecha = day.AddHours(10) });
        new Data.Base.DetFacturaLocal().Save(new DetFacturaLocal { statusType = StatusType.New, IdDetFactura = Db.NewInt(), IdFactura = id, IdDosificacion = 1, IdSucursal = sucursal, IdProducto = producto, Precio = 10, Cantidad = 3, SubTotal = 30 });
    }

    static void SaveCommercialSale(DateTime day, string sucursal, decimal vendido, string producto)
    {
        long id = Db.NewInt();
        // Positional insert: day plus 11 hours goes into two date columns, followed by the sold
        // amount and 1.
        Db.Execute("INSERT INTO tblventacomercial VALUES (@i, @s, @d, @d, @v, 1)", ("@i", id), ("@s", sucursal), ("@d", day.AddHours(11)), ("@v", vendido));
        // One line of 2 units at 20, which the per-product commercial reports read back as
        // quantity and price.
        Db.Execute("INSERT INTO tbldetventacomercial (IdVenta, IdProducto, Cantidad, Precio, Descuento) VALUES (@i, @p, 2, 20, 0)", ("@i", id), ("@p", producto));
    }

    /// <summary>
    /// Point-of-sale invoice with one line at price 20. estado and cantidad let a test add a voided
    /// invoice with a large quantity that must stay out of the results.
    /// </summary>
    static void SavePointInvoice(DateTime day, string sucursal, decimal neto, string producto, int estado = 1, int cantidad = 2)
    {
        long id = Db.NewInt();
        Db.Execute("INSERT INTO tblfacturaspunto VALUES (@i, @s, @d, @n, @e)", ("@i", id), ("@s", sucursal), ("@d", day.AddHours(12)), ("@n", neto), ("@e", estado));
        Db.Execute("INSERT INTO tbldetfacturaspunto (IdFactura, IdProducto, Cantidad, Precio, Descuento) VALUES (@i, @p, @c, 20, 0)", ("@i", id), ("@p", producto), ("@c", cantidad));
    }

    static long SaveDistributionOrder(DateTime day, string sucursal, string producto, int tipo)
    {
        string almacen = "A" + Db.NewId();
        // The order itself carries no branch. This row ties its new warehouse to sucursal, which
        // is how the per-branch distribution reports reach the order.
        Db.Execute("INSERT INTO tblalmacenes (IdAlmacen, IdSucursal) VALUES (@a, @s)", ("@a", almacen), ("@s", sucursal));
        var order = new Entidades.Distribucion.PedidoMovil { statusType = StatusType.New, IdAlmacen = almacen, IdCliente = "C1", IdVendedor = "V1", fecha = day.AddHours(8) };
        new Data.Distribucion.PedidoMovil().Save(order);
        // Line of 4 units under price type tipo. With a price list entry of 5 for that type, the
        // distribution total comes to 4 × 5 = 20.
        new Data.Base.DetPedidoMovil().Save(new Entidades.Distribucion.DetPedidoMovil { statusType = StatusType.New, IdPedido = order.IdPedido, IdProducto = producto, Cantidad = 4, IdTipo = tipo, Estado = 1 });
        Db.Execute("UPDATE tblpedidosmobil SET IdFecha = @d WHERE IdPedido = @p", ("@d", day.AddHours(8)), ("@p", order.IdPedido));
        return order.IdPedido;
    }

    [Fact]
    public void Inventory_report_lists_stock_of_every_warehouse_or_one()
    {
        string producto = SaveProduct("G1"), almacen = "A" + Db.NewId();
        // The positional values 12, 9.5 and 6 are stock, sale price and cost, checked below as
        // Dispone, Venta and Costo.
        Db.Execute("INSERT INTO tblinventarioeditorial VALUES (@p, @a, 12, 9.5, 6)", ("@p", producto), ("@a", almacen));

        var row = Assert.Single(new Data.Base.IonicRptInventario().GetInventarioCentralizado(almacen));
        Assert.Equal((producto, "G1", 12m, 6m, 9.5m), (row.IdProducto, row.IdGrupo, row.Dispone, row.Costo, row.Venta));
        // GetInventario takes no warehouse and covers all of them, so this row is only one among
        // others.
        Assert.Contains(new Data.Base.IonicRptInventario().GetInventario(), r => r.IdProducto == producto && r.IdAlmacen == almacen);
    }

    [Fact]
    public void Totals_per_channel_sum_a_range_for_all_branches_or_one_and_give_zero_when_empty()
    {
        DateTime day = Day();
        string from = Text(day), sucursal = "S" + Db.NewId(), producto = SaveProduct("G1");
        int tipo = Db.NewInt();
        new Data.Base.ListaPrecioProducto().Save(new ListaPrecioProducto { statusType = StatusType.Create, idTipo = tipo, idProducto = producto, precio = 5, estado = 1 });
        SavePurchase(day, sucursal, 100, "PR1", producto);
        SavePurchase(day, "otra" + sucursal, 50, "PR1", producto);
        SaveLocalInvoice(day, sucursal, "E1", 30, producto);
        SaveLocalInvoice(day, sucursal, "E1", 99, producto, estado: 0);
        SaveCommercialSale(day, sucursal, 40, producto);
        SavePointInvoice(day, sucursal, 25, producto);
        SaveDistributionOrder(day, sucursal, producto, tipo);

        // The call has no branch filter, so 150 and 2 count both purchases: 100 here and 50 in the
        // other branch. The per-branch call below gives only 100.
        Assert.Equal((150m, 2m), (new Data.Base.IonicRptTotales().GetTotalCompras(from, from).Total, new Data.Base.IonicRptTotales().GetTotalCompras(from, from).Registros));
        Assert.Equal(100m, new Data.Base.IonicRptTotales().GetTotalComprasCentralizado(from, from, sucursal).Total);
        // The voided invoice of 99 is left out, leaving 30 from a single transaction.
        Assert.Equal((30m, 1m), (new Data.Base.IonicRptTotales().GetVentasLocalTotal(from, from).Total, new Data.Base.IonicRptTotales().GetVentasLocalTotal(from, from).Transacciones));
        Assert.Equal(30m, new Data.Base.IonicRptTotales().GetVentasLocalTotalCentralizado(from, from, sucursal).Total);
        Assert.Equal(40m, new Data.Base.IonicRptTotales().GetVentasComercialTotal(from, from).Total);
        Assert.Equal(40m, new Data.Base.IonicRptTotales().GetVentasComercialCentralizadoTotal(from, from, sucursal).Total);
        Assert.Equal(20m, new Data.Base.IonicRptTotales().GetVentasDistribucionTotal(from, from).Total);
        Assert.Equal(20m, new Data.Base.IonicRptTotales().GetVentasDistribucionCentralizadoTotal(from, from, sucursal).Total);
        Assert.Equal(25m, new Data.Base.IonicRptTotales().GetVentasPuntoTotal(from, from).Total);
        Assert.Equal(25m, new Data.Base.IonicRptTotales().GetVentasPuntoTotalCentralizado(from, from, sucursal).Total);

        // A branch with no rows gives zero in every field rather than null. A day with no point
        // sales likewise gives a total of 0.
        var empty = new Data.Base.IonicRptTotales().GetTotalComprasCentralizado(from, from, "no-branch");
        Assert.Equal((0m, 0m, 0m), (empty.Total, empty.Registros, empty.Transacciones));
        Assert.Equal(0m, new Data.Base.IonicRptTotales().GetVentasPuntoTotal("2039-01-01", "2039-01-01").Total);
    }

    [Fact]
    public void Summary_describes_the_activity_of_a_kind_and_is_never_null()
    {
        DateTime day = Day();
        SavePointInvoice(day, "S1", 25, "X");
        SavePointInvoice(day, "S1", 15, "X");

        // The two point invoices give 2 records and 25 + 15 = 40. The total is shown with two
        // decimals and the kind in capitals.
        Assert.Equal($"PUNTO del {Text(day)} al {Text(day)}: 2 registros, total 40.00", new Data.Base.IonicRptResumen().GetResumen(Text(day), Text(day), "punto"));
        // An unknown kind still returns text, marked as unknown, rather than null.
        Assert.Contains("desconocido", new Data.Base.IonicRptResumen().GetResumen(Text(day), Text(day), "otro"));
    }

    [Fact]
    public void Purchase_report_lists_lines_with_supplier_and_product()
    {
        DateTime day = Day();
        string from = Text(day), sucursal = "S" + Db.NewId(), proveedor = "PR" + Db.NewId(), producto = SaveProduct("G7");
        // The supplier is stored as a client of type PROVEEDOR, and the purchase line reports its
        // nombre as Proveedor.
        new Data.Base.Clientes().Save(new Clientes { statusType = StatusType.New, IdCliente = proveedor, IdTipoCliente = "PROVEEDOR", nombre = "Papelera Sur" });
        long compra = SavePurchase(day, sucursal, 100, proveedor, producto);

        // This report takes the branch first and then the range, unlike the totals reports.
        var line = Assert.Single(new Data.Base.IonicRptCompras().GetComprasCentralizado(sucursal, from, from));
        Assert.Equal((compra, "Papelera Sur", "G7", 5m, 4m, 20m), (line.IdCompra, line.Proveedor, line.IdGrupo, line.Cantidad, line.Costo, line.SubTotal));
        // A null branch lists purchases of every branch, so this purchase is expected among
        // others.
        Assert.Contains(new Data.Base.IonicRptCompras().GetCompras(null, from, from), c => c.IdCompra == compra);
    }

    [Fact]
    public void Sales_by_product_per_channel_put_price_and_quantity_in_their_own_members()
    {
        DateTime day = Day();
        string from = Text(day), sucursal = "S" + Db.NewId(), empresa = "E" + Db.NewId(), grupo = "G" + Db.NewId(), producto = SaveProduct(grupo);
        int tipo = Db.NewInt();
        new Data.Base.ProductLocal().Save(new ProductLocal { statusType = StatusType.NEW, IdProducto = producto, IdGrupo = grupo, Descripcion = "Sopa", Estado = 1 });
        // The same group id gets a different name in the local group table and the base group
        // table. This shows which table each channel reads: local lines report Cocina, point lines
        // Libros, and commercial and distribution lines the group id itself.
        Db.Execute("INSERT INTO tblgrupolocal VALUES (@g, 'Cocina', 1); INSERT INTO tblgrupo VALUES (@g, 'Libros', 1)", ("@g", grupo));
        new Data.Base.ListaPrecioProducto().Save(new ListaPrecioProducto { statusType = StatusType.Create, idTipo = tipo, idProducto = producto, descripcion = "Mayor", precio = 5, estado = 1 });
        SaveLocalInvoice(day, sucursal, empresa, 30, producto);
        SaveCommercialSale(day, sucursal, 40, producto);
        SavePointInvoice(day, sucursal, 40, producto);
        // Voided invoice with 100 units. The point rows below still read 2 units at 20, and Row's
        // Single needs exactly one row, so this invoice must be left out.
        SavePointInvoice(day, sucursal, 2000, producto, estado: 0, cantidad: 100);
        SaveDistributionOrder(day, sucursal, producto, tipo);

        Assert.Equal((3m, 10m, "Cocina"), Row(new Data.Base.IonicRptVentas().GetVentasLocal(from, from, empresa), producto));
        Assert.Equal((3m, 10m, "Cocina"), Row(new Data.Base.IonicRptVentas().GetVentasLocalCentralizado(from, from, empresa, sucursal), producto));
        Assert.Equal((2m, 20m, grupo), Row(new Data.Base.IonicRptVentas().GetVentasComercial(from, from, empresa), producto));
        Assert.Equal((2m, 20m, grupo), Row(new Data.Base.IonicRptVentas().GetVentasComercialCentralizado(from, from, empresa, sucursal), producto));
        // Distribution takes its price, 5, from the price list entry of type tipo, and its
        // quantity, 4, from the order line.
        Assert.Equal((4m, 5m, grupo), Row(new Data.Base.IonicRptVentas().GetVentasDistribucion(from, from, empresa), producto));
        Assert.Equal((2m, 20m, "Libros"), Row(new Data.Base.IonicRptVentas().GetVentasPunto(from, from), producto));
        Assert.Equal((2m, 20m, "Libros"), Row(new Data.Base.IonicRptVentas().GetVentasPuntoCentralizado(from, from, sucursal), producto));

        Assert.Equal(30m, new Data.Base.IonicRptVentas().GetVentasLocalTotal(from, from, empresa));
        Assert.Equal(30m, new Data.Base.IonicRptVentas().GetVentasLocalCentralizadoTotal(from, from, empresa, sucursal));
        Assert.Equal(40m, new Data.Base.IonicRptVentas().GetVentasComercialTotal(from, from, empresa));
        Assert.Equal(40m, new Data.Base.IonicRptVentas().GetVentasComercialCentralizadoTotal(from, from, empresa, sucursal));
        Assert.Equal(20m, new Data.Base.IonicRptVentas().GetVentasDistribucionTotal(from, from, empresa));
        // A range with no sales gives 0 rather than null.
        Assert.Equal(0m, new Data.Base.IonicRptVentas().GetVentasComercialTotal("2039-01-01", "2039-01-01", empresa));
    }

    /// <summary>
    /// Picks this test's product out of a report. Single throws if the product has no row or more
    /// than one.
    /// </summary>
    static (decimal Cantidad, decimal Precio, string Grupo) Row(List<Entidades.Reports.IonicRptVentas> rows, string producto)
    {
        var row = rows.Single(r => r.IdProducto == producto);
        return (row.Cantidad, row.Precio, row.Grupo);
    }

    [Fact]
    public void Invoice_lists_read_each_book_for_a_range_and_branch_without_void_invoices()
    {
        DateTime day = Day();
        string from = Text(day), sucursal = "S" + Db.NewId();
        long varios = Db.NewInt(), ventas = Db.NewInt();
        // Inserts two rows in one statement. The second has an id one higher and estado 0, and the
        // Single below requires that this voided one is left out.
        Db.Execute("INSERT INTO tblfacturavarios VALUES (@i, @s, @d, '77', 'Ana', 12.5, 1), (@i + 1, @s, @d, '78', 'Anulada', 1, 0)", ("@i", varios), ("@s", sucursal), ("@d", day));
        Db.Execute("INSERT INTO tblfacturaventas VALUES (@i, @s, @d, '88', 'Beto', 30, 1)", ("@i", ventas), ("@s", sucursal), ("@d", day));

        var invoice = Assert.Single(new Data.Base.IonicRptFacturas().GetFacturasCentralizadas(from, from, "E1", sucursal));
        Assert.Equal((varios, "Ana", 12.5m, day), (invoice.IdFactura, invoice.Nombre, invoice.ImporteNeto, invoice.Fecha));
        Assert.Contains(new Data.Base.IonicRptFacturas().GetFacturas(from, from, "E1"), f => f.IdFactura == varios);
        // The commercial per-branch list takes the branch first, before the range.
        Assert.Equal("Beto", Assert.Single(new Data.Base.IonicRptFacturas().GetFacturasComercialCentralizado(sucursal, from, from, "E1")).Nombre);
        Assert.Contains(new Data.Base.IonicRptFacturas().GetFacturasComercial(from, from, "E1"), f => f.IdFactura == ventas);
    }

    [Fact]
    public void Sales_counts_are_saved_searched_and_listed()
    {
        string id = "P" + Db.NewId();
        var count = new Entidades.Reports.CantVentas { statusType = StatusType.New, IdProducto = id, NombreProduct = "Cuaderno", PrecioProduct = 12.5m, Cantidad = 7 };
        // Sales counts follow the statusType pattern of the other data classes: New inserts,
        // Update rewrites and Delete removes. After the delete, Search returns null.
        new Data.Reports.CantVentas().Save(count);

        var found = new Data.Reports.CantVentas().Search(id);
        Assert.Equal(("Cuaderno", 12.5m, 7), (found.NombreProduct, found.PrecioProduct, found.Cantidad));
        Assert.Single(new Data.Reports.CantVentas().List("IdProducto", "IdProducto = '" + id + "'"));

        count.statusType = StatusType.Update;
        count.Cantidad = 9;
        new Data.Reports.CantVentas().Save(count);
        Assert.Equal(9, new Data.Reports.CantVentas().Search(id).Cantidad);
        count.statusType = StatusType.Delete;
        new Data.Reports.CantVentas().Save(count);
        Assert.Null(new Data.Reports.CantVentas().Search(id));
    }
}
