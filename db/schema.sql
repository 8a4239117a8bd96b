-- Tables, stored procedures and functions of database erp (MariaDB 10.11).
-- Where a class reads SELECT * by ordinal, the columns start in the order its LoadObjects reads them.

-- Products (Data.Base.Product)
CREATE TABLE tblproductos (
    IdProducto VARCHAR(30) NOT NULL PRIMARY KEY,
    IdGrupo VARCHAR(30) NULL,
    IdMedida VARCHAR(30) NULL,
    IdSubGrupo VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Descripcion2 VARCHAR(200) NULL,
    PrecioCosto DOUBLE NULL,
    Disponibilidad DOUBLE NULL,
    Estado INT NULL,
    Foto LONGTEXT NULL,
    PrecioVenta DOUBLE NULL
);

-- Stock and prices of each product in each warehouse
CREATE TABLE tblinventarioeditorial (
    IdProducto VARCHAR(30) NOT NULL,
    IdAlmacen VARCHAR(30) NOT NULL,
    Disponibilidad DOUBLE NOT NULL DEFAULT 0,
    PrecioVenta DOUBLE NULL,
    PrecioCosto DOUBLE NULL,
    PRIMARY KEY (IdProducto, IdAlmacen)
);
