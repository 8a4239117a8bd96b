/*
 * Tests the product data class against a live database. Each test saves products through
 * Data.Base.Product, sometimes adds stock rows by direct SQL, and reads them back through the
 * class's search and list methods. Fresh ids from Db.NewId let tests share tables. Because other
 * rows exist, the listAll test filters the result down to its own two products.
 */
using Entidades;

namespace Data.Tests;

public class ProductTests
{
    /// <summary>
    /// Saves a new product with fixed values that later checks use, such as cost 4.5 and stock 3.
    /// estado 0 gives an inactive product, which the warehouse listings must leave out.
    /// </summary>
    static Entidades.Base.Product SaveProduct(int estado = 1)
    {
        var product = new Entidades.Base.Product
        {
            statusType = StatusType.NEW, IdProducto = Db.NewId(), IdGrupo = "G1", IdMedida = "UN", IdSubGrupo = "S1",
            descripcion = "Cuaderno", descripcion2 = "100 hojas", precioCosto = 4.5, disponibilidad = 3, estado = estado, Foto = "Zm90bw=="
        };
        new Data.Base.Product().Save(product);
        return product;
    }

    /// <summary>
    /// Writes one stock row straight into the warehouse inventory table with cost fixed at 1. A
    /// listing that reports 4.5 as cost therefore shows that it read the cost from the product and
    /// not from this row.
    /// </summary>
    static void Stock(string idProducto, string idAlmacen, double disponibilidad, double precioVenta) =>
        Db.Execute("INSERT INTO tblinventarioeditorial (IdProducto, IdAlmacen, Disponibilidad, PrecioVenta, PrecioCosto) VALUES (@p, @a, @d, @v, 1)",
            ("@p", idProducto), ("@a", idAlmacen), ("@d", disponibilidad), ("@v", precioVenta));

    [Fact]
    public void Save_records_a_new_product_that_SearchById_finds()
    {
        var saved = SaveProduct();
        // Save leaves the product UNCHANGED, so each later save below first sets the status by
        // hand to choose edit or delete.
        Assert.Equal(StatusType.UNCHANGED, saved.statusType);

        var found = new Data.Base.Product().SearchById(saved.IdProducto);

        Assert.Equal("Cuaderno", found.descripcion);
        Assert.Equal("100 hojas", found.descripcion2);
        Assert.Equal(4.5, found.precioCosto);
        Assert.Equal(1, found.estado);
        Assert.Null(new Data.Base.Product().SearchById("no-such-product"));

        saved.statusType = StatusType.EDITED;
        saved.descripcion = "Cuaderno rayado";
        new Data.Base.Product().Save(saved);
        Assert.Equal("Cuaderno rayado", new Data.Base.Product().SearchById(saved.IdProducto).descripcion);
        saved.statusType = StatusType.DELETED;
        new Data.Base.Product().Save(saved);
        Assert.Null(new Data.Base.Product().SearchById(saved.IdProducto));
    }

    [Fact]
    public void Search_and_List_read_the_saved_product_with_its_stock_and_photo()
    {
        var saved = SaveProduct();

        // Search takes the id as a number, which works here because the id from Db.NewId parses as
        // a long.
        var found = new Data.Base.Product().Search(long.Parse(saved.IdProducto));
        var listed = new Data.Base.Product().List("IdProducto", "IdProducto = '" + saved.IdProducto + "'");

        Assert.Equal(3, found.disponibilidad);
        Assert.Equal("Zm90bw==", found.Foto);
        Assert.Equal("Cuaderno", Assert.Single(listed).descripcion);
    }

    [Fact]
    public void ListByAlmacen_lists_active_products_with_that_warehouse_stock_and_price()
    {
        string almacen = "A" + Db.NewId();
        var active = SaveProduct();
        var inactive = SaveProduct(estado: 0);
        // The row in another warehouse (stock 99) and the inactive product's row must not appear.
        // The single expected row takes 7 and 12.5 from this stock row and 4.5 from the product.
        Stock(active.IdProducto, almacen, 7, 12.5);
        Stock(active.IdProducto, "other" + almacen, 99, 99);
        Stock(inactive.IdProducto, almacen, 5, 1);

        var listed = new Data.Base.Product().listByAlmacen(almacen);

        var product = Assert.Single(listed);
        Assert.Equal(active.IdProducto, product.IdProducto);
        Assert.Equal(7, product.disponibilidad);
        Assert.Equal(12.5, product.precioVenta);
        Assert.Equal(4.5, product.precioCosto);
        Assert.Equal("Zm90bw==", product.Foto);
    }

    [Fact]
    public void ListAll_lists_active_products_in_every_warehouse()
    {
        string almacen = "A" + Db.NewId();
        var active = SaveProduct();
        var inactive = SaveProduct(estado: 0);
        Stock(active.IdProducto, almacen, 2, 8);
        Stock(active.IdProducto, "other" + almacen, 6, 9);
        Stock(inactive.IdProducto, almacen, 5, 1);

        var listed = new Data.Base.Product().listAll().Where(p => p.IdProducto == active.IdProducto || p.IdProducto == inactive.IdProducto);

        // Expects one entry per warehouse for the active product, with stock 2 and 6 and prices 8
        // and 9, and none for the inactive product. Sorting keeps the check free of row order.
        Assert.Equal(new[] { 2.0, 6.0 }, listed.Select(p => p.disponibilidad).OrderBy(d => d));
        Assert.Equal(new[] { 8.0, 9.0 }, listed.Select(p => p.precioVenta).OrderBy(d => d));
    }
}
