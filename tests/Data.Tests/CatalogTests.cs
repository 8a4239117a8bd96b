/*
 * Integration tests that run the catalog data classes against a live database through xUnit, with
 * the Db helper making keys and running raw SQL. Most tests follow one cycle: Save under a NEW
 * alias, read back with Search and List, set an edit alias and Save, read again, then set a delete
 * alias, Save, and expect Search to return null. A state is assigned before every Save. Values the
 * entities don't carry, such as photos, logos and rows of related tables, are inserted with SQL
 * before the reads. Each Assert.Single depends on the fresh keys matching no other rows.
 */
using System.Configuration;
using Entidades;
using Entidades.Base;

namespace Data.Tests;

public class CatalogTests
{
    [Fact]
    public void ProductLocal_saves_edits_and_reads_restaurant_products_with_printer_and_photo()
    {
        // The comanda key gets a C prefix so it differs from the product key, though both come
        // from Db.NewId.
        string comanda = "C" + Db.NewId(), id = Db.NewId();
        // The comanda row has printer COCINA-1, while the product below is saved with BARRA; the
        // two reads further on return different ones of these.
        Db.Execute("INSERT INTO tblcomandalocal (IdComanda, Descripcion, Impresora) VALUES (@c, 'Cocina', 'COCINA-1')", ("@c", comanda));
        var product = new ProductLocal { statusType = StatusType.NEW, IdProducto = id, IdSucursal = "S1", IdGrupo = "G1", IdComanda = comanda, Descripcion = "Pique", PrecioVenta = 50, PrecioCosto = 30, Estado = 1, Impresora = "BARRA" };
        new Data.Base.ProductLocal().Save(product);
        // Save set statusType back to UNCHANGED, as the assertion further down shows, so the edit
        // state must be assigned again before the second Save.
        product.statusType = StatusType.EDITED;
        product.IdAlmacen = "A1";
        product.PrecioVenta = 55;
        product.FechaSync = new DateTime(2026, 1, 2);
        new Data.Base.ProductLocal().Save(product);
        // The photo is written as raw bytes with SQL, and lstProducts hands it back as a Base64
        // string.
        Db.Execute("UPDATE tblproductoslocal SET Foto = @f WHERE IdProducto = @p", ("@f", new byte[] { 1, 2, 3 }), ("@p", id));

        // Four read paths, each checked for a different field: SearchById, lstProducts with "1",
        // Search with the key parsed to long, and List with a column name and a condition text.
        var found = new Data.Base.ProductLocal().SearchById(id);
        var listed = new Data.Base.ProductLocal().lstProducts("1").Single(p => p.IdProducto == id);
        var searched = new Data.Base.ProductLocal().Search(long.Parse(id));
        // The condition is built by concatenation, and the string key is quoted inside it.
        var all = new Data.Base.ProductLocal().List("IdProducto", "IdProducto = '" + id + "'");

        Assert.Equal(StatusType.UNCHANGED, product.statusType);
        Assert.Equal(55, found.PrecioVenta);
        Assert.Equal("A1", found.IdAlmacen);
        // SearchById returns the comanda's printer, COCINA-1, while Search returns the product's
        // own BARRA, so the two read the printer from different places.
        Assert.Equal("COCINA-1", found.Impresora);
        Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), listed.Foto);
        Assert.Equal("BARRA", searched.Impresora);
        // Search leaves Foto null even though the row now has a photo; in this test only
        // lstProducts returns it.
        Assert.Null(searched.Foto);
        Assert.Equal("Pique", Assert.Single(all).Descripcion);

        // Delete goes through the same Save call, and afterwards SearchById returns null.
        product.statusType = StatusType.DELETED;
        new Data.Base.ProductLocal().Save(product);
        Assert.Null(new Data.Base.ProductLocal().SearchById(id));
    }

    [Fact]
    public void Product_photos_are_saved_searched_and_listed()
    {
        int id = Db.NewInt();
        string product = Db.NewId();
        var saved = new ProductoFoto { statusType = StatusType.NEW, Id = id, IdProducto = product, Foto = "aGVsbG8=" };
        new Data.Base.ProductoFoto().Save(saved);
        // A product row and a photo row that reuses the product key as its Id are added directly,
        // for FotoProducto.listAll to read.
        Db.Execute("INSERT INTO tblproductos (IdProducto, Descripcion, Estado) VALUES (@p, 'Foto', 10)", ("@p", product));
        Db.Execute("INSERT INTO tblfotoproducto (Id, IdProducto, Foto, Descripcion, Estado) VALUES (@p, @p, 'Zm90bw==', 'frente', 1)", ("@p", product));

        // The Base64 text saved through ProductoFoto comes back unchanged from both Search and
        // List.
        Assert.Equal("aGVsbG8=", new Data.Base.ProductoFoto().Search(id).Foto);
        Assert.Equal(product, Assert.Single(new Data.Base.ProductoFoto().List("Id", "Id = " + id)).IdProducto);
        // FotoProducto exposes lower-case members, and estado comes back as a long, hence 1L in
        // the expected tuple.
        var photo = new Data.Base.FotoProducto().listAll().Single(f => f.idProducto == product);
        Assert.Equal(("Zm90bw==", "frente", 1L), (photo.foto, photo.descripcion, photo.estado));

        saved.statusType = StatusType.EDITED;
        saved.Foto = "b3Rybw==";
        new Data.Base.ProductoFoto().Save(saved);
        Assert.Equal("b3Rybw==", new Data.Base.ProductoFoto().Search(id).Foto);
        saved.statusType = StatusType.DELETED;
        new Data.Base.ProductoFoto().Save(saved);
        Assert.Null(new Data.Base.ProductoFoto().Search(id));
    }

    [Fact]
    public void Stock_saved_is_the_stock_read_back_and_warehouse_stock_comes_from_inventory()
    {
        string almacen = Db.NewId(), product = Db.NewId();
        var saved = new Entidades.Base.Stock { statusType = StatusType.NEW, IdAlmacen = almacen, nombre = "Central", IdProducto = product, stock = 9 };
        // Data.Base.Stock stores 9 for this warehouse and product, while the inventory table below
        // gets 4 for the same pair.
        new Data.Base.Stock().Save(saved);
        Db.Execute("INSERT INTO tblalmacenes (IdAlmacen, Nombre) VALUES (@a, 'Central')", ("@a", almacen));
        Db.Execute("INSERT INTO tblinventarioeditorial (IdProducto, IdAlmacen, Disponibilidad) VALUES (@p, @a, 4)", ("@p", product), ("@a", almacen));

        // Search takes a numeric key, so the warehouse id is parsed to long; it reads back the
        // saved 9.
        Assert.Equal(9, new Data.Base.Stock().Search(long.Parse(almacen)).stock);
        Assert.Equal(9, Assert.Single(new Data.Base.Stock().List("Id", "IdAlmacen = '" + almacen + "'")).stock);
        // getStock returns 4 from the inventory row, with the name taken from tblalmacenes, not
        // the 9 saved above, so the two Stock classes read different data.
        var inventory = Assert.Single(new Data.Distribucion.Stock().getStock(almacen));
        Assert.Equal((product, "Central", 4.0), (inventory.IdProducto, inventory.nombre, inventory.stock));

        saved.statusType = StatusType.EDITED;
        saved.stock = 7;
        new Data.Base.Stock().Save(saved);
        Assert.Equal(7, new Data.Base.Stock().Search(long.Parse(almacen)).stock);
        saved.statusType = StatusType.DELETED;
        new Data.Base.Stock().Save(saved);
        Assert.Null(new Data.Base.Stock().Search(long.Parse(almacen)));
    }

    [Fact]
    public void Price_lists_and_price_types_are_saved_and_read_from_one_table()
    {
        int tabla = Db.NewInt(), tipo = Db.NewInt();
        string almacen = "A" + Db.NewId();
        // Create is an alias of NEW, so these Saves insert.
        var list = new ListaPrecio { statusType = StatusType.Create, IdTabla = tabla, Descripcion = "Mayorista", Estado = 1 };
        new Data.Base.ListaPrecio().Save(list);
        var price = new ListaPrecioProducto { statusType = StatusType.Create, idTipo = tipo, idAlmacen = almacen, idProducto = "P1", tipo = 2, descripcion = "Caja", cantidad = 12, precio = 99.5m, estado = 1 };
        new Data.Base.ListaPrecioProducto().Save(price);
        // This is a second price for the same warehouse with estado 0. listAllByIdAlmacen below
        // still returns only the first, so it leaves this one out.
        new Data.Base.ListaPrecioProducto().Save(new ListaPrecioProducto { statusType = StatusType.Create, idTipo = Db.NewInt(), idAlmacen = almacen, idProducto = "P1", estado = 0 });

        Assert.Equal("Mayorista", new Data.Base.ListaPrecio().Search(tabla).Descripcion);
        Assert.Single(new Data.Base.ListaPrecio().List("IdTabla", "IdTabla = " + tabla));
        Assert.Equal(99.5m, new Data.Base.ListaPrecioProducto().Search(tipo).precio);
        Assert.Equal(2, Assert.Single(new Data.Base.ListaPrecioProducto().List("IdTipo", "IdTipo = " + tipo)).tipo);
        Assert.Contains(new Data.Base.ListaPrecioProducto().ListAll(), p => p.idTipo == tipo);
        Assert.Equal(tipo, Assert.Single(new Data.Base.ListaPrecioProducto().listAllByIdAlmacen(almacen)).idTipo);

        // A chained assignment sets both states to Update, an alias of EDITED, and the later
        // Delete is an alias of DELETED.
        list.statusType = price.statusType = StatusType.Update;
        list.Descripcion = "Minorista";
        price.precio = 101.5m;
        new Data.Base.ListaPrecio().Save(list);
        new Data.Base.ListaPrecioProducto().Save(price);
        Assert.Equal("Minorista", new Data.Base.ListaPrecio().Search(tabla).Descripcion);
        Assert.Equal(101.5m, new Data.Base.ListaPrecioProducto().Search(tipo).precio);
        list.statusType = price.statusType = StatusType.Delete;
        new Data.Base.ListaPrecio().Save(list);
        new Data.Base.ListaPrecioProducto().Save(price);
        Assert.Null(new Data.Base.ListaPrecio().Search(tabla));
        Assert.Null(new Data.Base.ListaPrecioProducto().Search(tipo));
    }

    [Fact]
    public void Reference_lists_read_their_tables()
    {
        string key = Db.NewId();
        int number = Db.NewInt();
        // The rows are inserted without column lists, so the values follow each table's column
        // order.
        Db.Execute("INSERT INTO tblalmacenes VALUES (@k, 'S1', 'Norte', 'Av. 1', '555', 'Ana')", ("@k", key));
        Db.Execute("INSERT INTO tblsucursal VALUES (@k, 'Sucursal Norte')", ("@k", key));
        Db.Execute("INSERT INTO tblzonas VALUES (@n, 'Zona Norte')", ("@n", number));
        Db.Execute("INSERT INTO tblgrupoclientes VALUES (@k, 'Mayoristas')", ("@k", key));
        // Two accounts share the key prefix. Single over StartsWith finds only Caja, so GetCuentas
        // returns Caja and leaves Banco out.
        Db.Execute("INSERT INTO tblcuentas VALUES (@k, 'Caja', 6, 1), (CONCAT(@k, 'x'), 'Banco', 5, 1)", ("@k", key));
        // Two states are inserted, number and number + 1. Single over both ids shows that
        // GetEstados returns only Pendiente and leaves out the one coded X.
        Db.Execute("INSERT INTO tblestados VALUES (@n, 'Pendiente', 'P'), (@n + 1, 'Otro', 'X')", ("@n", number));

        Assert.Equal("Ana", new Data.Base.Almacen().GetAlmacenes().Single(a => a.IdAlmacen == key).Contacto);
        Assert.Equal("Sucursal Norte", new Data.Base.Sucursal().GetSucursales().Single(s => s.IdSucursal == key).Descripcion);
        Assert.Equal("Zona Norte", new Data.Base.Zonas().GetZonas().Single(z => z.IdZona == number).Descripcion);
        Assert.Equal("Mayoristas", new Data.Base.GrupoCliente().GetGrupos().Single(g => g.IdGrupoCliente == key).Descripcion);
        Assert.Equal("Caja", new Data.Base.Cuentas().GetCuentas().Single(c => c.IdCuenta.StartsWith(key)).Descripcion);
        Assert.Equal("Pendiente", new Data.Base.Estados().GetEstados().Single(e => e.IdEstado == number || e.IdEstado == number + 1).Estado);
    }

    [Fact]
    public void An_instance_uses_the_connection_string_given_and_serves_calls_and_a_transaction_one_after_another()
    {
        int number = Db.NewInt();
        long id = Db.NewInt();
        Db.Execute("INSERT INTO tblzonas VALUES (@n, 'Zona Sur')", ("@n", number));
        // The instance is built from the CadenaConexion app setting, and GetZonas runs twice on
        // that same instance to show it serves repeated calls.
        var zonas = new Data.Base.Zonas(ConfigurationManager.AppSettings["CadenaConexion"]);
        Assert.Contains(zonas.GetZonas(), z => z.IdZona == number);
        Assert.Contains(zonas.GetZonas(), z => z.IdZona == number);
        // A wrong password makes the constructor itself throw, so this constructor reaches the
        // server before any query runs.
        Assert.ThrowsAny<Exception>(() => new Data.Base.Zonas("Server=localhost;Database=erp;Uid=erp;Pwd=wrong;"));

        var motivos = new Data.Base.Motivo();
        // The default constructor works too, and Search returns null while no row has the id.
        Assert.Null(motivos.Search(id));
        // OpenTransaction, Save and CommitTransaction run in that order on one instance. A
        // separate instance then reads the row, so the commit reached the database.
        motivos.OpenTransaction();
        motivos.Save(new Motivo { statusType = StatusType.Create, IdMotivo = id, Descripcion = "En curso" }, false);
        motivos.CommitTransaction();
        Assert.Equal("En curso", new Data.Base.Motivo().Search(id).Descripcion);
    }

    [Fact]
    public void Company_saved_is_searched_with_its_logo_and_listed()
    {
        // The table is emptied first because Search takes no key and List with an empty condition
        // is expected to return exactly one row.
        Db.Execute("DELETE FROM tblempresas");
        var company = new Company { statusType = StatusType.Insert, IdEmpresa = "E1", Nombre = "Librería", Nit = "1020", IdCobrador = "C1", Direccion = "Calle 1", Telefono = "777", www = "libreria.bo", Email = "a@libreria.bo" };
        new Data.Base.Company().Save(company);
        // The logo is stored as bytes with SQL, and Search returns it as Base64 text.
        Db.Execute("UPDATE tblempresas SET Logo = @l", ("@l", new byte[] { 9, 8 }));

        var found = new Data.Base.Company().Search();

        Assert.Equal(("Librería", "libreria.bo", Convert.ToBase64String(new byte[] { 9, 8 })), (found.Nombre, found.www, found.Logo));
        Assert.Equal("1020", Assert.Single(new Data.Base.Company().List("IdEmpresa", "")).Nit);

        company.statusType = StatusType.Update;
        company.Nombre = "Editorial";
        new Data.Base.Company().Save(company);
        Assert.Equal("Editorial", new Data.Base.Company().Search().Nombre);
        company.statusType = StatusType.Delete;
        new Data.Base.Company().Save(company);
        // With the only company deleted, the keyless Search returns null.
        Assert.Null(new Data.Base.Company().Search());
    }

    [Fact]
    public void Motivo_is_saved_and_read()
    {
        long id = Db.NewInt();
        var motivo = new Motivo { statusType = StatusType.Create, IdMotivo = id, Descripcion = "Cerrado" };
        // Motivo runs the plain cycle with long keys and the Create, Update and Delete aliases.
        new Data.Base.Motivo().Save(motivo);

        Assert.Equal("Cerrado", new Data.Base.Motivo().Search(id).Descripcion);
        Assert.Single(new Data.Base.Motivo().List("IdMotivo", "IdMotivo = " + id));

        motivo.statusType = StatusType.Update;
        motivo.Descripcion = "Ausente";
        new Data.Base.Motivo().Save(motivo);
        Assert.Equal("Ausente", new Data.Base.Motivo().Search(id).Descripcion);
        motivo.statusType = StatusType.Delete;
        new Data.Base.Motivo().Save(motivo);
        Assert.Null(new Data.Base.Motivo().Search(id));
    }

    [Fact]
    public void Product_groups_are_saved_and_read_through_GrupoLocal_and_MsGrupos()
    {
        string first = "G" + Db.NewId(), second = "G" + Db.NewId(), local = "L" + Db.NewId();
        var drinks = new GrupoLocal { statusType = StatusType.NEW, IdGrupo = first, descripcion = "Bebidas", estado = 1 };
        var desserts = new GrupoLocal { statusType = StatusType.Add, IdGrupo = second, descripcion = "Postres", estado = 3 };
        // Each class saves one group, and the assertions read each group through the other class,
        // so both classes act on the same groups.
        new Data.Base.GrupoLocal().Save(drinks);
        new Data.Base.MsGrupos().Save(desserts);
        // A fresh number is used as estado, so lstGrupoLocal given that number returns exactly
        // this inserted row.
        int estado = Db.NewInt();
        Db.Execute("INSERT INTO tblgrupolocal VALUES (@g, 'Cafetería', @e)", ("@g", local), ("@e", estado));

        Assert.Equal(3, new Data.Base.GrupoLocal().Search(second).estado);
        Assert.Equal("Bebidas", Assert.Single(new Data.Base.GrupoLocal().List("IdGrupo", "IdGrupo = '" + first + "'")).descripcion);
        Assert.Equal(local, Assert.Single(new Data.Base.GrupoLocal().lstGrupoLocal(estado.ToString())).IdGrupo);
        Assert.Equal(1, new Data.Base.MsGrupos().Search(first).estado);
        Assert.Equal("Postres", Assert.Single(new Data.Base.MsGrupos().List("IdGrupo", "IdGrupo = '" + second + "'")).descripcion);

        // EDIT and DELETE are aliases of EDITED and DELETED.
        drinks.statusType = desserts.statusType = StatusType.EDIT;
        drinks.descripcion = "Jugos";
        desserts.descripcion = "Helados";
        new Data.Base.GrupoLocal().Save(drinks);
        new Data.Base.MsGrupos().Save(desserts);
        Assert.Equal(("Jugos", "Helados"), (new Data.Base.GrupoLocal().Search(first).descripcion, new Data.Base.MsGrupos().Search(second).descripcion));
        drinks.statusType = desserts.statusType = StatusType.DELETE;
        new Data.Base.GrupoLocal().Save(drinks);
        new Data.Base.MsGrupos().Save(desserts);
        Assert.Null(new Data.Base.GrupoLocal().Search(first));
        Assert.Null(new Data.Base.MsGrupos().Search(second));
    }

    [Fact]
    public void Restaurant_tables_list_by_state_and_free_ones_leave_out_tables_with_an_open_order()
    {
        // Three tables in group M: busy has an order with Estado 1, free has an order with Estado
        // 0, and closed has table state 9 and no order.
        string busy = "Mesa " + Db.NewId(), free = "Mesa " + Db.NewId(), closed = "Mesa " + Db.NewId();
        Db.Execute("INSERT INTO tblMsGrupos (IdGrupo, Descripcion, Estado) VALUES ('M', @b, 2), ('M', @f, 2), ('M', @c, 9)", ("@b", busy), ("@f", free), ("@c", closed));
        // The busy order's description carries a trailing space, yet it still keeps that table out
        // of the free list.
        Db.Execute("INSERT INTO tblpedidofood (Descripcion, Estado) VALUES (@b, 1), (@f, 0)", ("@b", busy + " "), ("@f", free));

        var available = new Data.Base.MsGrupos().lstMesasDisponibles(null).Select(m => m.Descripcion).ToList();

        // An order with Estado 0 does not block a table, an order with Estado 1 does, and the
        // table in state 9 is left out as well.
        Assert.Contains(free, available);
        Assert.DoesNotContain(busy, available);
        Assert.DoesNotContain(closed, available);
        // lstGrupoLocal with "9" on MsGrupos does return the closed table.
        Assert.Equal(closed, Assert.Single(new Data.Base.MsGrupos().lstGrupoLocal("9"), m => m.Descripcion == closed).Descripcion);
    }

    [Fact]
    public void Web_modules_and_options_are_added_modified_and_deleted()
    {
        long module = Db.NewInt(), option = Db.NewInt();
        // Both records are added and then modified before any read, so every read checks the
        // modified values.
        var webModule = new WebModulos { statusType = StatusType.Add, IdWebModulos = module, Nombre = "Ventas" };
        var webOption = new WebOption { statusType = StatusType.Add, IdWebOpcion = option, IdWebModulo = module, Nombre = "Facturas", Url = "/facturas", Estado = 1 };
        new Data.Base.WebModulos().Save(webModule);
        new Data.Base.WebOption().Save(webOption);
        webModule.statusType = StatusType.Modify;
        webModule.Nombre = "Ventas y cobros";
        webOption.statusType = StatusType.Modify;
        webOption.Url = "/ventas/facturas";
        new Data.Base.WebModulos().Save(webModule);
        new Data.Base.WebOption().Save(webOption);

        Assert.Equal("Ventas y cobros", new Data.Base.WebModulos().Search(module).Nombre);
        Assert.Single(new Data.Base.WebModulos().List("IdWebModulos", "IdWebModulos = " + module));
        Assert.Equal("/ventas/facturas", new Data.Base.WebOption().Search(option).Url);
        // Options are listed by their IdWebModulo condition.
        Assert.Equal(module, Assert.Single(new Data.Base.WebOption().List("IdWebOpcion", "IdWebModulo = " + module)).IdWebModulo);

        webModule.statusType = StatusType.Delete;
        webOption.statusType = StatusType.Delete;
        new Data.Base.WebModulos().Save(webModule);
        new Data.Base.WebOption().Save(webOption);
        Assert.Null(new Data.Base.WebModulos().Search(module));
        Assert.Null(new Data.Base.WebOption().Search(option));
    }

    [Fact]
    public void Print_header_is_saved_and_read()
    {
        string id = Db.NewId();
        // New, Edited and Destroy are aliases. The string IdEmpresa must parse to long, because
        // Search takes a numeric key.
        var header = new Print { statusType = StatusType.New, IdEmpresa = id, Nombre = "Librería", Nit = "1020", WWWW = "libreria.bo", Email = "a@libreria.bo" };
        new Data.Base.Print().Save(header);

        Assert.Equal("libreria.bo", new Data.Base.Print().Search(long.Parse(id)).WWWW);
        Assert.Equal("1020", Assert.Single(new Data.Base.Print().List("IdEmpresa", "IdEmpresa = '" + id + "'")).Nit);

        header.statusType = StatusType.Edited;
        header.WWWW = "editorial.bo";
        new Data.Base.Print().Save(header);
        Assert.Equal("editorial.bo", new Data.Base.Print().Search(long.Parse(id)).WWWW);
        header.statusType = StatusType.Destroy;
        new Data.Base.Print().Save(header);
        Assert.Null(new Data.Base.Print().Search(long.Parse(id)));
    }

    [Fact]
    public void Invoice_and_siat_parameters_are_read()
    {
        // The table is emptied so the keyless Search reads the one row. The values go in column
        // order, which puts 10.5 in Servicio and "c" in Par5.
        Db.Execute("DELETE FROM tblparfacturalocal; INSERT INTO tblparfacturalocal VALUES ('P1', 1, 0, 2, 3, 10.5, 'a', 'b', 'c')");
        // There are two Siat rows. SearchById matches the first column: "1" returns SYS and CUIS1,
        // and "2" returns CUIS2.
        Db.Execute("DELETE FROM tblparametrosiat; INSERT INTO tblparametrosiat VALUES (1, 2, 'SYS', 'E1', '1020', 'CUIS1'), (2, 1, 'SYS2', 'E1', '1020', 'CUIS2')");

        var invoice = new Data.Base.ParFacturaLocal().Search();
        var siat = new Data.Siat.ParametroSiat().SearchById("1");
        Assert.Equal("CUIS2", new Data.Siat.ParametroSiat().SearchById("2").Cuis);

        Assert.Equal(("P1", 10.5, "c"), (invoice.IdParametro, invoice.Servicio, invoice.Par5));
        Assert.Equal((2, "SYS", "CUIS1"), (siat.IdAmbiente, siat.IdSistema, siat.Cuis));
    }

    [Fact]
    public void Generic_runs_the_query_kept_for_its_tipo_with_the_parameters_filled_in()
    {
        int tipo = Db.NewInt();
        string group = "G" + Db.NewId();
        Db.Execute("INSERT INTO tblgrupo VALUES (@g, 'Libros', 1)", ("@g", group));
        // The stored SQL contains @PARAMETROS, and GetQuery runs the query kept under tipo with
        // its second argument filled in there.
        Db.Execute("INSERT INTO tblquery VALUES (@t, 'SELECT IdGrupo, Descripcion FROM tblgrupo WHERE IdGrupo = @PARAMETROS')", ("@t", tipo));

        // GetQuery is typed object, so the result is cast to a list with one column-name-to-value
        // dictionary per row.
        var rows = (List<Dictionary<string, object>>)new Data.Base.Generic().GetQuery(tipo, group);

        Assert.Equal("Libros", Assert.Single(rows)["Descripcion"]);
        // A tipo with no stored query raises DALException.
        Assert.Throws<DALException>(() => new Data.Base.Generic().GetQuery(-1, ""));
    }
}
