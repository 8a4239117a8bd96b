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

-- Restaurant products (Data.Base.ProductLocal) and their kitchen stations
CREATE TABLE tblproductoslocal (
    IdProducto VARCHAR(30) NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    IdGrupo VARCHAR(30) NULL,
    IdComanda VARCHAR(30) NULL,
    IdAlmacen VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    PrecioVenta DOUBLE NULL,
    PrecioCosto DOUBLE NULL,
    Estado INT NULL,
    Impresora VARCHAR(100) NULL,
    Foto LONGBLOB NULL,
    FechaSync DATETIME NULL,
    ObservacionSync VARCHAR(200) NULL,
    IdUsuarioSync VARCHAR(30) NULL
);

CREATE TABLE tblcomandalocal (
    IdComanda VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL,
    Impresora VARCHAR(100) NULL
);

-- Product photos (Data.Base.ProductoFoto, Data.Base.FotoProducto)
CREATE TABLE tblproductolocal (
    Id INT NOT NULL PRIMARY KEY,
    IdProducto VARCHAR(30) NULL,
    Foto LONGTEXT NULL
);

CREATE TABLE tblfotoproducto (
    Id VARCHAR(30) NOT NULL PRIMARY KEY,
    IdProducto VARCHAR(30) NULL,
    Foto LONGTEXT NULL,
    Descripcion VARCHAR(200) NULL,
    Estado BIGINT NULL
);

-- Stock (Data.Base.Stock)
CREATE TABLE tblstock (
    IdAlmacen VARCHAR(30) NOT NULL,
    Nombre VARCHAR(100) NULL,
    IdProducto VARCHAR(30) NULL,
    Stock DOUBLE NULL,
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

-- Price lists (Data.Base.ListaPrecio) and price types per product and warehouse (Data.Base.ListaPrecioProducto)
CREATE TABLE tbltabla (
    IdTabla INT NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL,
    Estado INT NULL
);

CREATE TABLE tbltipoprecios (
    IdTipo INT NOT NULL PRIMARY KEY,
    IdAlmacen VARCHAR(30) NULL,
    IdProducto VARCHAR(30) NULL,
    Descripcion VARCHAR(100) NULL,
    Cantidad DECIMAL(18,4) NULL,
    Precio DECIMAL(18,4) NULL,
    Costo DECIMAL(18,4) NULL,
    Estado INT NULL,
    Tipo INT NULL,
    FactorA DECIMAL(18,4) NULL,
    FactorB DECIMAL(18,4) NULL,
    FactorC DECIMAL(18,4) NULL
);

-- Reference lists
CREATE TABLE tblalmacenes (
    IdAlmacen VARCHAR(30) NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    Nombre VARCHAR(100) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    Contacto VARCHAR(100) NULL
);

CREATE TABLE tblsucursal (
    IdSucursal VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL
);

CREATE TABLE tblzonas (
    IdZona INT NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL
);

CREATE TABLE tblgrupoclientes (
    IdGrupoCliente VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL
);

CREATE TABLE tblcuentas (
    IdCuenta VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(200) NULL,
    Nivel INT NULL,
    Estado INT NULL
);

CREATE TABLE tblestados (
    IdEstado INT NOT NULL PRIMARY KEY,
    Estado VARCHAR(100) NULL,
    Tipo VARCHAR(10) NULL
);

-- Company profile (Data.Base.Company)
CREATE TABLE tblempresas (
    IdEmpresa VARCHAR(30) NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    Nit VARCHAR(30) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    Www VARCHAR(200) NULL,
    Email VARCHAR(200) NULL,
    Logo LONGBLOB NULL,
    IdCobrador VARCHAR(30) NULL
);

-- Reasons (Data.Base.Motivo)
CREATE TABLE tblmotivo (
    IdMotivo BIGINT NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(200) NULL
);

-- Product groups (Data.Base.GrupoLocal, Data.Base.MsGrupos) and restaurant tables (tblMsGrupos)
CREATE TABLE tblgrupo (
    IdGrupo VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL,
    Estado INT NULL
);

CREATE TABLE tblgrupolocal (
    IdGrupo VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL,
    Estado INT NULL
);

CREATE TABLE tblMsGrupos (
    IdRegistro INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdGrupo VARCHAR(30) NULL,
    Descripcion VARCHAR(100) NULL,
    Estado INT NULL
);

-- Table orders (Data.Base.PedidoFood)
CREATE TABLE tblpedidofood (
    IdPedido BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Descripcion VARCHAR(100) NULL,
    Fecha DATETIME NULL,
    Monto DOUBLE NULL,
    Estado INT NULL,
    IdVendedor VARCHAR(30) NULL,
    IdUsuario VARCHAR(30) NULL,
    IdTipo INT NULL
);

-- Web menu (Data.Base.WebModulos, Data.Base.WebOption)
CREATE TABLE tblwebmodulos (
    IdWebModulos BIGINT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(100) NULL
);

CREATE TABLE tblwebopcion (
    IdWebOpcion BIGINT NOT NULL PRIMARY KEY,
    IdWebModulo BIGINT NULL,
    Nombre VARCHAR(100) NULL,
    Url VARCHAR(300) NULL,
    Estado BIGINT NULL
);

-- Printout header (Data.Base.Print)
CREATE TABLE tblprint (
    IdEmpresa VARCHAR(30) NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    Nit VARCHAR(30) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    WWWW VARCHAR(200) NULL,
    Email VARCHAR(200) NULL
);

-- Invoice and SIAT parameters (single rows)
CREATE TABLE tblparfacturalocal (
    IdParametro VARCHAR(30) NOT NULL PRIMARY KEY,
    Transaccion INT NULL,
    Inventario INT NULL,
    Par1 INT NULL,
    Par2 INT NULL,
    Servicio DOUBLE NULL,
    Par3 VARCHAR(100) NULL,
    Par4 VARCHAR(100) NULL,
    Par5 VARCHAR(100) NULL
);

CREATE TABLE tblparametrosiat (
    IdRegistro INT NOT NULL PRIMARY KEY,
    IdAmbiente INT NULL,
    IdSistema VARCHAR(100) NULL,
    IdEmpresa VARCHAR(30) NULL,
    Nit VARCHAR(30) NULL,
    Cuis VARCHAR(100) NULL
);

-- Ad-hoc queries (Data.Base.Generic): the SELECT text of each tipo; @PARAMETROS in it stands for the quoted _PARAMETROS.
CREATE TABLE tblquery (
    Tipo INT NOT NULL PRIMARY KEY,
    Consulta TEXT NOT NULL
);

DELIMITER //
CREATE PROCEDURE GENERAR_QUERY(IN _TIPO INT, IN _PARAMETROS VARCHAR(4000), OUT _QUERY TEXT)
BEGIN
    SELECT REPLACE(Consulta, '@PARAMETROS', QUOTE(IFNULL(_PARAMETROS, ''))) INTO _QUERY FROM tblquery WHERE Tipo = _TIPO;
    IF _QUERY IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'GENERAR_QUERY: tipo de consulta desconocido';
    END IF;
END //
DELIMITER ;
