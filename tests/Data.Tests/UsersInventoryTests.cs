/*
 * Tests user, device, mobile parameter and inventory data classes against a live database. Each
 * test builds an entity, sets statusType to choose the operation, and passes it to the matching
 * class's Save. It then reads the entity back through Search and List, and often changes and
 * deletes it to cover those paths too. Some tests save through one class and read through another,
 * checking that both classes reach the same rows. Ids come from Db.NewId or Db.NewInt so that
 * tests do not collide.
 */
using Entidades;
using Entidades.Base;
using Entidades.Inventario;

namespace Data.Tests;

public class UsersInventoryTests
{
    [Fact]
    public void Users_are_saved_listed_and_log_in_only_with_their_password()
    {
        string id = Db.NewId();
        var user = new User { statusType = StatusType.Insert, IdUsuario = id, IdSucursal = "S1", Nombre = "Ana", Clave = "s3creta", Nivel = "ADMIN", Estado = 1 };
        new Data.Base.User().Save(user);

        // Search takes a number, so the id string from Db.NewId must parse as a long.
        Assert.Equal("ADMIN", new Data.Base.User().Search(long.Parse(id)).Nivel);
        Assert.Single(new Data.Base.User().List("IdUsuario", "IdUsuario = '" + id + "'"));
        // Login returns the user for the matching password and null for any other.
        var logged = new Data.Base.Usuario().Login(id, "s3creta");
        Assert.Equal((id, "Ana"), (logged.IdUsuario, logged.Nombre));
        Assert.Null(new Data.Base.Usuario().Login(id, "otra"));

        user.statusType = StatusType.Update;
        user.Clave = "otra";
        new Data.Base.User().Save(user);
        // The update rewrote the stored password, so logging in now succeeds with the new one.
        Assert.Equal("Ana", new Data.Base.Usuario().Login(id, "otra").Nombre);
        user.statusType = StatusType.Delete;
        new Data.Base.User().Save(user);
        Assert.Null(new Data.Base.User().Search(long.Parse(id)));
    }

    [Fact]
    public void Device_paths_saved_by_UserPath_and_Usuario_are_read_by_both()
    {
        long first = Db.NewInt(), second = Db.NewInt(), device = Db.NewInt();
        // Both points belong to one device. They are saved through different classes with
        // different insert statuses, Insert and Add, and the reads below expect both in the same
        // place.
        var firstPath = new UserPath { statusType = StatusType.Insert, IdUserPath = first, IdUsuarioImei = device, Latitud = "-16.5", Longitud = "-68.1", Fecha = new DateTime(2026, 3, 2, 9, 0, 0) };
        var secondPath = new UserPath { statusType = StatusType.Add, IdUserPath = second, IdUsuarioImei = device, Latitud = "-16.6", Longitud = "-68.2", Fecha = new DateTime(2026, 3, 2, 9, 5, 0) };
        new Data.Base.UserPath().Save(firstPath);
        new Data.Base.Usuario().Save(secondPath);

        Assert.Equal("-16.6", new Data.Base.UserPath().Search(second).Latitud);
        // The device number is numeric, so the filter compares it without quotes.
        Assert.Equal(2, new Data.Base.UserPath().List("IdUserPath", "IdUsuarioImei = " + device).Count);
        var paths = new Data.Base.Usuario().List("IdUserPath", "IdUsuarioImei = " + device);
        // Usuario.List returns the same rows as UserPath.List. Here they are expected in the order
        // first, then second, with fields such as longitude and time intact.
        Assert.Equal(new[] { first, second }, paths.Select(p => p.IdUserPath));
        Assert.Equal(("-68.1", new DateTime(2026, 3, 2, 9, 0, 0)), (paths[0].Longitud, paths[0].Fecha));

        // Updates and deletes are also split between the two classes. The checks after them read
        // only through UserPath.
        firstPath.statusType = secondPath.statusType = StatusType.Update;
        firstPath.Latitud = secondPath.Latitud = "-17.0";
        new Data.Base.UserPath().Save(firstPath);
        new Data.Base.Usuario().Save(secondPath);
        Assert.All(new Data.Base.UserPath().List("IdUserPath", "IdUsuarioImei = " + device), p => Assert.Equal("-17.0", p.Latitud));
        firstPath.statusType = secondPath.statusType = StatusType.Delete;
        new Data.Base.UserPath().Save(firstPath);
        new Data.Base.Usuario().Save(secondPath);
        Assert.Empty(new Data.Base.UserPath().List("IdUserPath", "IdUsuarioImei = " + device));
    }

    [Fact]
    public void Phone_imeis_of_users_and_sellers_are_saved_and_read()
    {
        string id = Db.NewId();
        var from = new DateTime(2026, 1, 1);
        // The user record and the seller record use the same IdRegistro. The reads below return
        // each one's own IMEI and dates, so the two classes keep the records apart.
        var userImei = new Entidades.Base.UserImei { statusType = StatusType.Insert, IdRegistro = id, IdUsuario = "U1", Imei = "3569", Inicio = from, Fin = from.AddYears(1), Estado = "A" };
        var sellerImei = new Entidades.Base.VendedorImei { statusType = StatusType.Insert, IdRegistro = id, IdUsuario = "V1", Imei = "3570", Inicio = from, Fin = from.AddYears(1), Estado = "A" };
        new Data.Base.UserImei().Save(userImei);
        new Data.Base.VendedorImei().Save(sellerImei);

        Assert.Equal("3569", new Data.Base.UserImei().Search(long.Parse(id)).Imei);
        Assert.Single(new Data.Base.UserImei().List("IdRegistro", "IdRegistro = '" + id + "'"));
        var seller = new Data.Base.VendedorImei().Search(long.Parse(id));
        Assert.Equal(("V1", "3570", from.AddYears(1)), (seller.IdUsuario, seller.Imei, seller.Fin));
        Assert.Single(new Data.Base.VendedorImei().List("IdRegistro", "IdRegistro = '" + id + "'"));

        userImei.statusType = sellerImei.statusType = StatusType.Update;
        userImei.Imei = sellerImei.Imei = "4000";
        new Data.Base.UserImei().Save(userImei);
        new Data.Base.VendedorImei().Save(sellerImei);
        // Each record keeps its own update, and both now read 4000.
        Assert.Equal(("4000", "4000"), (new Data.Base.UserImei().Search(long.Parse(id)).Imei, new Data.Base.VendedorImei().Search(long.Parse(id)).Imei));
        userImei.statusType = sellerImei.statusType = StatusType.Delete;
        new Data.Base.UserImei().Save(userImei);
        new Data.Base.VendedorImei().Save(sellerImei);
        Assert.Null(new Data.Base.UserImei().Search(long.Parse(id)));
        Assert.Null(new Data.Base.VendedorImei().Search(long.Parse(id)));
    }

    [Fact]
    public void Mobile_parameters_are_saved_given_a_push_id_and_found_by_device_and_seller()
    {
        long id = Db.NewInt();
        string imei = "IMEI" + id, seller = "V" + id;
        // Saved first as New without a push id, then saved again as Changed with one. The reads
        // expect the second save to update the same record rather than add another.
        var parameters = new ParametroMobil { statusType = StatusType.New, IdCodigo = id, Imei = imei, IdAlmacenP = "A1", IdAlmacenV = "A2", IdVendedor = seller, IdUsuario = "U1", IdDosificacion = 3, IdFactura = 4, Estado = 1, Par1 = "p1" };
        new Data.Base.ParametroMobil().Save(parameters);
        parameters.statusType = StatusType.Changed;
        parameters.IdNotificacion = "push-token";
        new Data.Base.ParametroMobil().Save(parameters);
        long other = Db.NewInt();
        var otherParameters = new ParametroMobil { statusType = StatusType.New, IdCodigo = other, Imei = "IMEI" + other, Estado = 1 };
        // This record is saved through ParametrosGeneralesMovil but later found through
        // ParametroMobil. Its delete also goes through ParametrosGeneralesMovil.
        new Data.Base.ParametrosGeneralesMovil().Save(otherParameters);

        Assert.Equal("push-token", new Data.Base.ParametroMobil().Search(id).IdNotificacion);
        Assert.Equal("push-token", Assert.Single(new Data.Base.ParametroMobil().List("IdCodigo", "IdCodigo = " + id)).IdNotificacion);
        // searchAllofDefault finds the record by IMEI, and searchByIdVendedor finds it by seller
        // id.
        Assert.Equal(id, new Data.Base.ParametroMobil().searchAllofDefault(imei).IdCodigo);
        Assert.Equal("A2", new Data.Base.ParametroMobil().searchByIdVendedor(seller).IdAlmacenV);
        Assert.Equal(other, new Data.Base.ParametroMobil().searchAllofDefault("IMEI" + other).IdCodigo);

        parameters.statusType = otherParameters.statusType = StatusType.Delete;
        new Data.Base.ParametroMobil().Save(parameters);
        new Data.Base.ParametrosGeneralesMovil().Save(otherParameters);
        Assert.Null(new Data.Base.ParametroMobil().Search(id));
        Assert.Null(new Data.Base.ParametroMobil().Search(other));
    }

    [Fact]
    public void General_mobile_parameters_are_read_from_their_own_table()
    {
        long id = Db.NewInt();
        // Positional insert of eleven values. The checks below read Tipo from the second value,
        // Descripcion from the third and Par5 from the eighth.
        Db.Execute("INSERT INTO tblparametrosgeneralesmovil VALUES (@i, 'APP', 'General', 'a', 'b', 'c', 'd', 'e', 1, '2026-03-02', 'U1')", ("@i", id));

        Assert.Equal(("General", "e"), (new Data.Base.ParametrosGeneralesMovil().Search(id).Descripcion, new Data.Base.ParametrosGeneralesMovil().Search(id).Par5));
        Assert.Equal("APP", Assert.Single(new Data.Base.ParametrosGeneralesMovil().List("IdParametroGeneral", "IdParametroGeneral = " + id)).Tipo);
        // Only checks that some default record is returned.
        Assert.NotNull(new Data.Base.ParametrosGeneralesMovil().searchAllofDefault());
    }

    [Fact]
    public void Purchases_are_saved_through_their_procedures_and_read_back()
    {
        var purchase = new Compra { statusType = StatusType.Create, IdEmpresa = "E1", IdCliente = "PR1", IdSucursal = "S1", Descripcion = "Papel", Tc = 6.96m, MontoCompra = 500, IdUsuario = "U1", IdTipoCompra = "CONTADO", IdGestion = 2026, IdAlmacen = "A1", MontoPagado = 500, Estado = 1, Fecha = new DateTime(2026, 3, 2), NroDoc = 15, Doc = "F-15" };
        // Save assigns IdCompra, which is checked below to be positive and links the detail line
        // to the purchase.
        new Data.Inventario.Compra().Save(purchase);
        new Data.Inventario.DetCompra().Save(new DetailCompras { statusType = StatusType.Create, IdCompra = purchase.IdCompra, IdProducto = "P1", SubTotal = 5, Cantidad = 100, Venta = 8, Descripcion = "Resma" });

        var found = new Data.Inventario.Compra().Search(purchase.IdCompra);
        Assert.True(purchase.IdCompra > 0);
        Assert.Equal(("PR1", 500m, new DateTime(2026, 3, 2), "F-15"), (found.IdCliente, found.MontoCompra, found.Fecha, found.Doc));
        Assert.Single(new Data.Inventario.Compra().List("IdCompra", "IdCompra = " + purchase.IdCompra));
        var line = Assert.Single(new Data.Inventario.DetCompra().List("IdDetCompra", "IdCompra = " + purchase.IdCompra));
        Assert.Equal(("P1", 5m, 100m, "Resma"), (line.IdProducto, line.SubTotal, line.Cantidad, line.Descripcion));
        // The sale price is read back by searching the line id that List returned.
        Assert.Equal(8m, new Data.Inventario.DetCompra().Search(line.IdDetCompra).Venta);
    }

    [Fact]
    public void Quotes_are_saved_through_their_procedures_and_read_back()
    {
        var quote = new Proformas { statusType = StatusType.Create, IdEmpresa = "E1", IdSucursal = "S1", Fecha = new DateTime(2026, 3, 2), IdCliente = "C1", Descripcion = "Útiles", IdUsuario = "U1", Tc = 6.96m, IdVendedor = "V1", NroDoc = 9, IdAlmacen = "A1", Valido = new DateTime(2026, 3, 31) };
        new Data.Inventario.Proformas().Save(quote);
        new Data.Inventario.DetProformas().Save(new DetProformas { statusType = StatusType.Create, IdProforma = quote.IdProforma, IdProducto = "P1", Precio = 12, Enviado = 10, Recibido = 7 });
        new Data.Inventario.DetProformas().Save(new DetProformas { statusType = StatusType.Create, IdProforma = quote.IdProforma, IdProducto = "P2", Precio = 1, Enviado = 1, Recibido = 1 });

        // This Search takes the id as text rather than a number.
        var found = new Data.Inventario.Proformas().Search(quote.IdProforma.ToString());
        Assert.Equal(("Útiles", new DateTime(2026, 3, 31), 9), (found.Descripcion, found.Valido, found.NroDoc));
        Assert.Single(new Data.Inventario.Proformas().List("IdProforma", "IdProforma = " + quote.IdProforma));
        var lines = new Data.Inventario.DetProformas().List("IdDetProforma", "IdProforma = " + quote.IdProforma);
        // Expects the list to put P1's line first, as the following Search checks.
        var line = lines[0];
        // Diferencia 3 is Enviado 10 minus Recibido 7. The test never sets it, so it is derived
        // when the line is saved or read.
        Assert.Equal((12.0, 3.0), (line.Precio, line.Diferencia));
        Assert.Equal("P1", new Data.Inventario.DetProformas().Search(line.IdDetProforma).IdProducto);

        line.statusType = StatusType.Update;
        line.Precio = 11;
        lines[1].statusType = StatusType.Delete;
        new Data.Inventario.DetProformas().Save(line);
        new Data.Inventario.DetProformas().Save(lines[1]);
        // After one line is updated and the other deleted, a single line remains, with price 11.
        Assert.Equal(11.0, Assert.Single(new Data.Inventario.DetProformas().List("IdDetProforma", "IdProforma = " + quote.IdProforma)).Precio);
    }

    [Fact]
    public void Stock_counts_get_an_automatic_id_and_keep_their_lines()
    {
        var count = new InventarioMovil { statusType = StatusType.Create, IdAlmacen = "A1", Fecha = new DateTime(2026, 3, 2), NroDoc = 4, Tipo = 1, Descripcion = "Conteo", IdUsuario = "U1", Apertura = new DateTime(2026, 3, 2, 8, 0, 0), Cierre = new DateTime(2026, 3, 2, 18, 0, 0) };
        // Save assigns IdRegistro, which links the line below. The line's own id comes from
        // Db.NewInt.
        new Data.Inventario.InventarioMovil().Save(count);
        long line = Db.NewInt();
        var countLine = new DetInvetarioMovil { statusType = StatusType.New, IdDetRegistro = line, IdRegistro = count.IdRegistro, Pos1 = 2, IdProducto = "P1", Cantidad = 30, Precio = 5, SubTotal = 150, Estado = 1 };
        new Data.Inventario.DetInvetarioMovil().Save(countLine);

        Assert.True(count.IdRegistro > 0);
        // Estado is not set on count, yet it reads back as 1.
        Assert.Equal(("Conteo", 1L), (new Data.Inventario.InventarioMovil().Search(count.IdRegistro).Descripcion, new Data.Inventario.InventarioMovil().Search(count.IdRegistro).Estado));
        Assert.Single(new Data.Inventario.InventarioMovil().List("IdRegistro", "IdRegistro = " + count.IdRegistro));
        Assert.Equal(150, new Data.Inventario.DetInvetarioMovil().Search(line).SubTotal);
        Assert.Equal(count.IdRegistro, Assert.Single(new Data.Inventario.DetInvetarioMovil().List("IdDetRegistro", "IdDetRegistro = " + line)).IdRegistro);
        var saved = new Data.Inventario.InventarioMovil().Search(count.IdRegistro);
        // Opening and closing keep their times of day, not only the date.
        Assert.Equal((new DateTime(2026, 3, 2, 8, 0, 0), new DateTime(2026, 3, 2, 18, 0, 0)), (saved.Apertura, saved.Cierre));

        long id = count.IdRegistro;
        count.statusType = countLine.statusType = StatusType.Update;
        count.Descripcion = "Recuento";
        countLine.SubTotal = 120;
        new Data.Inventario.InventarioMovil().Save(count);
        new Data.Inventario.DetInvetarioMovil().Save(countLine);
        Assert.Equal(("Recuento", 120.0), (new Data.Inventario.InventarioMovil().Search(id).Descripcion, new Data.Inventario.DetInvetarioMovil().Search(line).SubTotal));
        count.statusType = countLine.statusType = StatusType.Delete;
        new Data.Inventario.InventarioMovil().Save(count);
        new Data.Inventario.DetInvetarioMovil().Save(countLine);
        // Deleting the count and its line removes both, and each Search returns null.
        Assert.Null(new Data.Inventario.InventarioMovil().Search(id));
        Assert.Null(new Data.Inventario.DetInvetarioMovil().Search(line));
    }
}
