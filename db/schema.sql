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
    IdTipo VARCHAR(30) NULL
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
END //
DELIMITER ;

-- Clients and suppliers (Data.Base.Clientes, ClientesResumido, Proveedores); SELECT * readers take the first ten columns
CREATE TABLE tblclientes (
    IdCliente VARCHAR(30) NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    IdTipoCliente VARCHAR(30) NULL,
    IdGrupoCliente VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Direccion VARCHAR(200) NULL,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL,
    Nit VARCHAR(30) NULL,
    IdCuenta VARCHAR(30) NULL,
    Telefono VARCHAR(50) NULL,
    Tipo INT NULL,
    Estado INT NULL,
    IdTipoCiudad VARCHAR(30) NULL,
    IdZona INT NULL,
    IdRuta INT NULL,
    IdNegocio INT NULL,
    Contacto VARCHAR(200) NULL,
    NombreNit VARCHAR(200) NULL,
    Email VARCHAR(200) NULL,
    Notas VARCHAR(1000) NULL,
    IdFecha DATETIME NULL DEFAULT CURRENT_TIMESTAMP
);

-- Delivery customers (Data.Base.Customer)
CREATE TABLE tblcustomer (
    IdCliente BIGINT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    Correo VARCHAR(200) NULL,
    Telefono1 VARCHAR(50) NULL,
    Telefono2 VARCHAR(50) NULL,
    Telefono3 VARCHAR(50) NULL,
    Direccion VARCHAR(200) NULL,
    Entre VARCHAR(200) NULL,
    Referencia VARCHAR(200) NULL,
    Distancia VARCHAR(50) NULL,
    Tiempo VARCHAR(50) NULL,
    Dia INT NULL,
    Mes INT NULL,
    Observaciones VARCHAR(1000) NULL,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL
);

-- Invoices to occasional buyers (Data.Base.ClienteVenta, reports)
CREATE TABLE tblfacturavarios (
    IdFactura BIGINT NOT NULL,
    IdSucursal VARCHAR(30) NULL,
    FechaEmision DATETIME NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    Estado INT NULL
);

-- Collectors (Data.Base.Cobrador, Data.Base.CobradorWeb)
CREATE TABLE tblcobrador (
    IdCobrador VARCHAR(30) NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    IdSucursal VARCHAR(30) NULL,
    IdGestion VARCHAR(30) NULL,
    Imei VARCHAR(50) NULL,
    InitDate DATETIME NULL,
    CloseDate DATETIME NULL,
    Estado INT NULL
);

CREATE TABLE tblcobradorweb (
    IdVendedor VARCHAR(30) NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    Referencia VARCHAR(200) NULL,
    Email VARCHAR(200) NULL
);

-- Pending collections (Data.Base.CobrosPendientes) and collectors' cash sessions (Data.Base.MCobrosPendientes)
CREATE TABLE tblcobropendiente (
    IdCobroPendiente BIGINT NOT NULL PRIMARY KEY,
    IdRegistro BIGINT NULL,
    IdGrupo VARCHAR(30) NULL,
    IdCliente VARCHAR(30) NULL,
    IdVendedor VARCHAR(30) NULL,
    Fecha DATE NULL,
    Monto DOUBLE NULL,
    IdTipo VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    NroDoc VARCHAR(30) NULL,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL,
    Estado INT NULL
);

CREATE TABLE tblcobrospendientes (
    IdRegistro BIGINT NOT NULL PRIMARY KEY,
    IdCobrador VARCHAR(30) NULL,
    Imei VARCHAR(50) NULL,
    Fecha DATETIME NULL,
    Apertura DATETIME NULL,
    Cierre DATETIME NULL,
    Descripcion VARCHAR(200) NULL,
    SaldoInicial DOUBLE NULL,
    SaldoFinal DOUBLE NULL,
    Cobrado DOUBLE NULL,
    Recibido DOUBLE NULL,
    Estado INT NULL
);

-- Quasadex sale collections and payments (Data.Base.QuasadexCobros, Data.Base.QuasadexPagos)
CREATE TABLE tblpaurocobros (
    IdVenta BIGINT NOT NULL PRIMARY KEY,
    FechaVenta DATETIME NULL,
    MontoVenta DOUBLE NULL,
    MontoPagado DOUBLE NULL,
    MontoSaldo DOUBLE NULL,
    MontoDevuelto DOUBLE NULL,
    IdVendedor VARCHAR(30) NULL,
    NombreVendedor VARCHAR(200) NULL,
    IdCliente VARCHAR(30) NULL,
    NombreCliente VARCHAR(200) NULL,
    IdGrupoCliente VARCHAR(30) NULL,
    Colegio VARCHAR(200) NULL,
    IdSucursal VARCHAR(30) NULL
);

CREATE TABLE tblpauropagos (
    IdCobrador BIGINT NOT NULL,
    Fecha DATETIME NULL,
    Descripcion VARCHAR(200) NULL,
    IdCliente VARCHAR(30) NULL,
    Cliente VARCHAR(200) NULL,
    Monto DOUBLE NULL,
    IdTabla BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

-- Client payments (Data.Distribucion.PagoCliente)
CREATE TABLE tblpagocliente (
    IdPago BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdCodigo VARCHAR(30) NULL,
    IdVenta BIGINT NULL,
    NroDoc BIGINT NULL,
    Numero BIGINT NULL,
    Fecha DATETIME NULL,
    Descripcion VARCHAR(200) NULL,
    Monto DOUBLE NULL,
    Estado INT NOT NULL DEFAULT 1,
    IdUsuario VARCHAR(30) NULL,
    TipoPago VARCHAR(30) NULL
);

DELIMITER //
CREATE PROCEDURE INSERTAR_CLIENTES_APP(IN _IDCLIENTE VARCHAR(30), IN _TELEFONO VARCHAR(50), IN _NOMBRE VARCHAR(200), IN _EMAIL VARCHAR(200), IN _NOTAS VARCHAR(1000))
BEGIN
    INSERT INTO tblclientes (IdCliente, Telefono, Nombre, Email, Notas, IdTipoCliente, Estado)
    VALUES (_IDCLIENTE, _TELEFONO, _NOMBRE, _EMAIL, _NOTAS, 'CLIENTE', 1);
END //

CREATE PROCEDURE ACTUALIZAR_CLIENTES_APP(IN _IDCLIENTE VARCHAR(30), IN _DIRECCION VARCHAR(200), IN _TELEFONO VARCHAR(50), IN _CONTACTO VARCHAR(200),
    IN _NIT VARCHAR(30), IN _NOMBRENIT VARCHAR(200), IN _LATITUD VARCHAR(40), IN _LONGITUD VARCHAR(40))
BEGIN
    UPDATE tblclientes SET Direccion = _DIRECCION, Telefono = _TELEFONO, Contacto = _CONTACTO, Nit = _NIT, NombreNit = _NOMBRENIT,
        Latitud = _LATITUD, Longitud = _LONGITUD
    WHERE IdCliente = _IDCLIENTE;
END //

CREATE PROCEDURE INSERTAR_PAGOPENDIENTEMOVIL(INOUT _IDPAGO BIGINT, IN _IDCODIGO VARCHAR(30), IN _IDCOMPRA BIGINT, IN _NRODOC BIGINT, IN _NUMERO BIGINT,
    IN _FECHA DATETIME, IN _DESCRIPCION VARCHAR(200), IN _MONTO DOUBLE, IN _IDUSUARIO VARCHAR(30), IN _TIPOPAGO VARCHAR(30))
BEGIN
    INSERT INTO tblpagocliente (IdCodigo, IdVenta, NroDoc, Numero, Fecha, Descripcion, Monto, Estado, IdUsuario, TipoPago)
    VALUES (_IDCODIGO, _IDCOMPRA, _NRODOC, _NUMERO, _FECHA, _DESCRIPCION, _MONTO, 1, _IDUSUARIO, _TIPOPAGO);
    SET _IDPAGO = LAST_INSERT_ID();
END //
DELIMITER ;

-- Local invoices (Data.Base.FacturaLocal) and their lines (Data.Base.DetFacturaLocal)
CREATE TABLE tblfacturaslocal (
    IdFactura BIGINT NOT NULL,
    IdEmpresa VARCHAR(30) NULL,
    IdDosificacion BIGINT NOT NULL DEFAULT 0,
    IdSucursal VARCHAR(30) NULL,
    IdTurno BIGINT NULL,
    IdGestion BIGINT NULL,
    IdMes BIGINT NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    NroAutorizacion BIGINT NULL,
    FechaEmision DATETIME NULL,
    FechaLimite DATETIME NULL,
    Descripcion VARCHAR(200) NULL,
    CodigoControl VARCHAR(50) NULL,
    TotalFactura DECIMAL(18,2) NULL,
    Vuelto DECIMAL(18,2) NULL,
    Pagado DECIMAL(18,2) NULL,
    TotalICE DECIMAL(18,2) NULL,
    ImporteExento DECIMAL(18,2) NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    DebitoFiscal DECIMAL(18,2) NULL,
    Costo DECIMAL(18,2) NULL,
    Estado BIGINT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL,
    Migra BIGINT NULL,
    NroDoc BIGINT NULL,
    Bono DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NULL,
    Ticket INT NULL,
    Numero INT NULL,
    Servicio DECIMAL(18,2) NULL,
    IdAlmacen VARCHAR(30) NULL,
    Tarjeta DECIMAL(18,2) NULL,
    IdFacturaAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0,
    PRIMARY KEY (IdFactura, IdDosificacion)
);

CREATE TABLE tbldetfacturaslocal (
    IdDetFactura BIGINT NOT NULL,
    IdFactura BIGINT NOT NULL,
    IdEmpresa VARCHAR(30) NULL,
    IdDosificacion BIGINT NOT NULL DEFAULT 0,
    IdSucursal VARCHAR(30) NULL,
    IdProducto VARCHAR(30) NULL,
    Precio DECIMAL(18,2) NULL,
    Cantidad DECIMAL(18,2) NULL,
    SubTotal DECIMAL(18,2) NULL,
    Descripcion VARCHAR(200) NULL,
    IdDetFacturaAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0,
    PRIMARY KEY (IdDetFactura, IdDosificacion)
);

-- Cash-register shifts (Data.Base.TurnoLocal)
CREATE TABLE tblturnoslocal (
    IdTurno BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    FechaTurno DATETIME NULL,
    FechaApertura DATETIME NULL,
    FechaCierre DATETIME NULL,
    Estado INT NULL,
    IdUsuarioA VARCHAR(30) NULL,
    IdUsuarioC VARCHAR(30) NULL,
    IdFechaA DATETIME NULL,
    IdFechaC DATETIME NULL,
    IdTurnoAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0
);

-- Sales and purchase ledgers (Data.Base.LibroVentas, Data.Base.LibroCompras)
CREATE TABLE tbllibroventas (
    IdVenta BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    IdGestion BIGINT NULL,
    IdMes BIGINT NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Fecha DATETIME NULL,
    NroFactura BIGINT NULL,
    NroAutorizacion VARCHAR(50) NULL,
    CodigoControl VARCHAR(50) NULL,
    TotalFactura DECIMAL(18,2) NULL,
    TotalICE DECIMAL(18,2) NULL,
    ImporteExentos DECIMAL(18,2) NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    DebitoFiscal DECIMAL(18,2) NULL,
    Gravada DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NULL,
    Espe INT NULL,
    Tipo INT NULL,
    Estado INT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL,
    IdCuentaD VARCHAR(30) NULL,
    IdCuentaH VARCHAR(30) NULL,
    IdCom BIGINT NULL,
    IdVentaAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0
);

CREATE TABLE tbllibrocompras (
    IdCompra BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    IdGestion BIGINT NULL,
    IdMes BIGINT NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Fecha DATETIME NULL,
    NroAduana VARCHAR(50) NULL,
    NroFactura BIGINT NULL,
    NroAutorizacion VARCHAR(50) NULL,
    CodigoControl VARCHAR(50) NULL,
    ImporteFactura DECIMAL(18,2) NULL,
    ImporteICE DECIMAL(18,2) NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    ImporteExentos DECIMAL(18,2) NULL,
    CreditoFiscal DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NULL,
    Espe INT NULL,
    Tipo INT NULL,
    Estado INT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL,
    IdCuentaD VARCHAR(30) NULL,
    IdCuentaH VARCHAR(30) NULL,
    IdCom BIGINT NULL,
    Descripcion VARCHAR(200) NULL,
    IdCompraAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0
);

-- Dosages: invoice authorisation ranges (Data.Base.Dossage)
CREATE TABLE tbldosificaciones (
    IdDosificacion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    NroAutorizacion BIGINT NULL,
    NroInicial BIGINT NULL,
    NroActual BIGINT NULL,
    FechaInicio DATETIME NULL,
    FechaLimite DATETIME NULL,
    Llave VARCHAR(300) NULL,
    Encabezado1 VARCHAR(200) NULL,
    Encabezado2 VARCHAR(200) NULL,
    Pie1 VARCHAR(200) NULL,
    Pie2 VARCHAR(200) NULL,
    Estado INT NULL,
    IdDosificacionAnterior BIGINT NULL,
    EstadoSync INT NOT NULL DEFAULT 0
);

-- Staff notifications (Data.Base.NotificacionLocal), service-time bands (Data.Base.TiempoLocal)
CREATE TABLE tblnotificacionlocal (
    IdNotificacionLocal INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Tipo VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Estado INT NULL,
    IdPedido BIGINT NULL,
    IdDetPedido BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Registrado DATETIME NULL,
    Leido DATETIME NULL,
    Entregado DATETIME NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL
);

CREATE TABLE tbltiempolocal (
    IdTiempoLocal INT NOT NULL PRIMARY KEY,
    Inicio INT NULL,
    Fin INT NULL,
    Color VARCHAR(30) NULL
);

-- Order lines (Data.Base.DetPedidoFood) and deliveries (Data.Base.EnvioFood)
CREATE TABLE tbldetpedidofood (
    IdDetPedido BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdPedido BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Costo DOUBLE NULL,
    Cantidad DOUBLE NULL,
    Precio DOUBLE NULL,
    SubTotal DOUBLE NULL,
    Estado INT NULL,
    Tipo INT NULL,
    Inicio DATETIME NULL,
    Fin DATETIME NULL,
    Entrega DATETIME NULL,
    Comanda INT NULL,
    IdSucursal VARCHAR(30) NULL
);

CREATE TABLE tblenviofood (
    IdEnvio BIGINT NOT NULL PRIMARY KEY,
    IdPedido BIGINT NULL,
    IdSucursal VARCHAR(30) NULL,
    IdCliente VARCHAR(30) NULL,
    IdVendedor VARCHAR(30) NULL,
    Fecha DATETIME NULL,
    Pagar DECIMAL(18,2) NULL,
    Pagado DECIMAL(18,2) NULL,
    Devuelto DECIMAL(18,2) NULL,
    Estado INT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL
);

DELIMITER //
CREATE PROCEDURE INSERTAR_FACTURALOCALSYNC(IN _IDFACTURA BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDDOSIFICACION BIGINT, IN _IDSUCURSAL VARCHAR(30),
    IN _IDTURNO BIGINT, IN _IDGESTION BIGINT, IN _IDMES BIGINT, IN _NIT VARCHAR(30), IN _NOMBRE VARCHAR(200), IN _NROAUTORIZACION BIGINT,
    IN _FECHAEMISION DATETIME, IN _FECHALIMITE DATETIME, IN _DESCRIPCION VARCHAR(200), IN _CODIGOCONTROL VARCHAR(50), IN _TOTALFACTURA DECIMAL(18,2),
    IN _VUELTO DECIMAL(18,2), IN _PAGADO DECIMAL(18,2), IN _TOTALICE DECIMAL(18,2), IN _IMPORTEEXENTO DECIMAL(18,2), IN _IMPORTENETO DECIMAL(18,2),
    IN _DEBITOFISCAL DECIMAL(18,2), IN _COSTO DECIMAL(18,2), IN _ESTADO BIGINT, IN _IDUSUARIO VARCHAR(30), IN _IDFECHA DATETIME, IN _MIGRA BIGINT,
    IN _NRODOC BIGINT, IN _BONO DECIMAL(18,2), IN _DESCUENTO DECIMAL(18,2), IN _TICKET INT, IN _NUMERO INT, IN _SERVICIO DECIMAL(18,2),
    IN _IDALMACEN VARCHAR(30), IN _TARJETA DECIMAL(18,2), IN _IDFACTURAANTERIOR BIGINT, IN _ESTADOSYNC INT)
BEGIN
    INSERT INTO tblfacturaslocal VALUES (_IDFACTURA, _IDEMPRESA, _IDDOSIFICACION, _IDSUCURSAL, _IDTURNO, _IDGESTION, _IDMES, _NIT, _NOMBRE,
        _NROAUTORIZACION, _FECHAEMISION, _FECHALIMITE, _DESCRIPCION, _CODIGOCONTROL, _TOTALFACTURA, _VUELTO, _PAGADO, _TOTALICE, _IMPORTEEXENTO,
        _IMPORTENETO, _DEBITOFISCAL, _COSTO, _ESTADO, _IDUSUARIO, _IDFECHA, _MIGRA, _NRODOC, _BONO, _DESCUENTO, _TICKET, _NUMERO, _SERVICIO,
        _IDALMACEN, _TARJETA, _IDFACTURAANTERIOR, _ESTADOSYNC);
END //

CREATE PROCEDURE ACTUALIZAR_FACTURASLOCALYNC()
BEGIN
    UPDATE tblfacturaslocal SET EstadoSync = 1 WHERE EstadoSync = 0;
END //

CREATE PROCEDURE INSERTAR_DETFACTURAFORSYNC(IN _IDDETFACTURA BIGINT, IN _IDFACTURA BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDDOSIFICACION BIGINT,
    IN _IDSUCURSAL VARCHAR(30), IN _IDPRODUCTO VARCHAR(30), IN _PRECIO DECIMAL(18,2), IN _CANTIDAD DECIMAL(18,2), IN _SUBTOTAL DECIMAL(18,2),
    IN _DESCRIPCION VARCHAR(200), IN _IDDETFACTURAANTERIOR BIGINT, IN _ESTADOSYNC INT)
BEGIN
    INSERT INTO tbldetfacturaslocal VALUES (_IDDETFACTURA, _IDFACTURA, _IDEMPRESA, _IDDOSIFICACION, _IDSUCURSAL, _IDPRODUCTO, _PRECIO, _CANTIDAD,
        _SUBTOTAL, _DESCRIPCION, _IDDETFACTURAANTERIOR, _ESTADOSYNC);
END //

CREATE PROCEDURE INSERTAR_TURNOLOCAL(INOUT _IDTURNO BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDSUCURSAL VARCHAR(30), IN _FECHATURNO DATETIME,
    IN _FECHAAPERTURA DATETIME, IN _FECHACIERRE DATETIME, IN _ESTADO INT, IN _IDUSUARIOA VARCHAR(30), IN _IDUSUARIOC VARCHAR(30),
    IN _IDFECHAA DATETIME, IN _IDFECHAC DATETIME, IN _IDTURNOANTERIOR BIGINT, IN _ESTADOSYNC INT)
BEGIN
    INSERT INTO tblturnoslocal (IdEmpresa, IdSucursal, FechaTurno, FechaApertura, FechaCierre, Estado, IdUsuarioA, IdUsuarioC, IdFechaA, IdFechaC,
        IdTurnoAnterior, EstadoSync)
    VALUES (_IDEMPRESA, _IDSUCURSAL, _FECHATURNO, _FECHAAPERTURA, _FECHACIERRE, _ESTADO, _IDUSUARIOA, _IDUSUARIOC, _IDFECHAA, _IDFECHAC,
        _IDTURNOANTERIOR, _ESTADOSYNC);
    SET _IDTURNO = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DOSIFICACION(INOUT _IDDOSIFICACION BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDSUCURSAL VARCHAR(30), IN _DESCRIPCION VARCHAR(200),
    IN _NROAUTORIZACION VARCHAR(50), IN _NROINICIAL VARCHAR(50), IN _NROACTUAL VARCHAR(50), IN _FECHAINICIO DATETIME, IN _FECHALIMITE DATETIME,
    IN _LLAVE VARCHAR(300), IN _ENCABEZADO1 VARCHAR(200), IN _ENCABEZADO2 VARCHAR(200), IN _PIE1 VARCHAR(200), IN _PIE2 VARCHAR(200), IN _ESTADO INT,
    IN _IDDOSIFICACIONANTERIOR BIGINT, IN _ESTADOSYNC INT)
BEGIN
    INSERT INTO tbldosificaciones (IdEmpresa, IdSucursal, Descripcion, NroAutorizacion, NroInicial, NroActual, FechaInicio, FechaLimite, Llave,
        Encabezado1, Encabezado2, Pie1, Pie2, Estado, IdDosificacionAnterior, EstadoSync)
    VALUES (_IDEMPRESA, _IDSUCURSAL, _DESCRIPCION, _NROAUTORIZACION, _NROINICIAL, _NROACTUAL, _FECHAINICIO, _FECHALIMITE, _LLAVE,
        _ENCABEZADO1, _ENCABEZADO2, _PIE1, _PIE2, _ESTADO, _IDDOSIFICACIONANTERIOR, _ESTADOSYNC);
    SET _IDDOSIFICACION = LAST_INSERT_ID();
END //

CREATE PROCEDURE ACTUALIZAR_DOSIFICACIONMOVIL(IN _IDDOSIFICACION BIGINT, IN _NROACTUAL BIGINT)
BEGIN
    UPDATE tbldosificaciones SET NroActual = _NROACTUAL WHERE IdDosificacion = _IDDOSIFICACION;
END //

CREATE PROCEDURE INSERTAR_PEDIDOFOOD_MOVIL(INOUT _IDPEDIDO BIGINT, IN _NIT VARCHAR(30), IN _NOMBRE VARCHAR(200), IN _DESCRIPCION VARCHAR(100),
    IN _IDUSUARIO VARCHAR(30), IN _IDTIPO VARCHAR(30), IN _IDVENDEDOR VARCHAR(30))
BEGIN
    INSERT INTO tblpedidofood (Nit, Nombre, Descripcion, Fecha, Monto, Estado, IdVendedor, IdUsuario, IdTipo)
    VALUES (_NIT, _NOMBRE, _DESCRIPCION, NOW(), 0, 1, _IDVENDEDOR, _IDUSUARIO, _IDTIPO);
    SET _IDPEDIDO = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DETPEDIDOFOOD(IN _IDPEDIDO BIGINT, IN _IDPRODUCTO VARCHAR(30), IN _CANTIDAD DECIMAL(18,4), IN _PRECIO DECIMAL(18,4),
    IN _IDSUCURSAL VARCHAR(30), IN _DESCRIPCION VARCHAR(200), IN _ESTADO INT)
BEGIN
    INSERT INTO tbldetpedidofood (IdPedido, IdProducto, Descripcion, Costo, Cantidad, Precio, SubTotal, Estado, Tipo, Inicio, Comanda, IdSucursal)
    VALUES (_IDPEDIDO, _IDPRODUCTO, _DESCRIPCION, (SELECT PrecioCosto FROM tblproductoslocal WHERE IdProducto = _IDPRODUCTO), _CANTIDAD, _PRECIO,
        _CANTIDAD * _PRECIO, _ESTADO, 0, NOW(), 1, _IDSUCURSAL);
    UPDATE tblpedidofood SET Monto = Monto + _CANTIDAD * _PRECIO WHERE IdPedido = _IDPEDIDO;
END //
DELIMITER ;

-- Users, device GPS paths, phone IMEIs (Data.Base.User, Usuario, UserPath, UserImei, VendedorImei)
CREATE TABLE tblusuario (
    IdUsuario VARCHAR(30) NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Clave VARCHAR(100) NULL,
    Nivel VARCHAR(30) NULL,
    Estado INT NULL
);

CREATE TABLE tblusuriopath (
    IdUserPath BIGINT NOT NULL PRIMARY KEY,
    IdUsuarioImei BIGINT NULL,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL,
    Fecha DATETIME NULL
);

CREATE TABLE tblusuarioimei (
    IdRegistro VARCHAR(30) NOT NULL PRIMARY KEY,
    IdUsuario VARCHAR(30) NULL,
    Imei VARCHAR(50) NULL,
    Inicio DATETIME NULL,
    Fin DATETIME NULL,
    Estado VARCHAR(10) NULL
);

CREATE TABLE tblvendedor (
    IdRegistro VARCHAR(30) NOT NULL PRIMARY KEY,
    IdUsuario VARCHAR(30) NULL,
    Imei VARCHAR(50) NULL,
    Inicio DATETIME NULL,
    Fin DATETIME NULL,
    Estado VARCHAR(10) NULL
);

-- Mobile parameters per device (Data.Base.ParametroMobil) and general ones (Data.Base.ParametrosGeneralesMovil)
CREATE TABLE tblparametromobil (
    IdCodigo BIGINT NOT NULL PRIMARY KEY,
    Imei VARCHAR(50) NULL,
    IdAlmacenP VARCHAR(30) NULL,
    IdAlmacenV VARCHAR(30) NULL,
    IdVendedor VARCHAR(30) NULL,
    IdUsuario VARCHAR(30) NULL,
    IdDosificacion BIGINT NULL,
    IdFactura BIGINT NULL,
    Estado BIGINT NULL,
    Par1 VARCHAR(100) NULL,
    Par2 VARCHAR(100) NULL,
    Par3 VARCHAR(100) NULL,
    Par4 VARCHAR(100) NULL,
    Par5 VARCHAR(100) NULL,
    IdZona INT NULL,
    IdNotificacion VARCHAR(300) NULL
);

CREATE TABLE tblparametrosgeneralesmovil (
    IdParametroGeneral BIGINT NOT NULL PRIMARY KEY,
    Tipo VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Par1 VARCHAR(100) NULL,
    Par2 VARCHAR(100) NULL,
    Par3 VARCHAR(100) NULL,
    Par4 VARCHAR(100) NULL,
    Par5 VARCHAR(100) NULL,
    Estado BIGINT NULL,
    IdFecha DATETIME NULL,
    IdUsuario VARCHAR(30) NULL
);

-- Purchases (Data.Inventario.Compra, DetCompra)
CREATE TABLE tblcompraeditorial (
    IdCompra BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdCliente VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Tc DECIMAL(18,4) NULL,
    MontoCompra DECIMAL(18,2) NULL,
    IdUsuario VARCHAR(30) NULL,
    IdTipoCompra VARCHAR(30) NULL,
    IdGestion INT NULL,
    IdAlmacen VARCHAR(30) NULL,
    MontoPagado DECIMAL(18,2) NULL,
    Estado INT NULL,
    Fecha DATE NULL,
    NroDoc DECIMAL(18,0) NULL,
    Doc VARCHAR(50) NULL,
    IdCuenta VARCHAR(30) NULL,
    Descuento DECIMAL(18,2) NULL,
    IdFecha DATETIME NULL
);

CREATE TABLE tbldetcompraeditorial (
    IdDetCompra BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdCompra BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Costo DECIMAL(18,2) NULL,
    Cantidad DECIMAL(18,2) NULL,
    Venta DECIMAL(18,2) NULL,
    Descripcion VARCHAR(200) NULL,
    Descuento DECIMAL(18,2) NULL
);

-- Quotes (Data.Inventario.Proformas, DetProformas)
CREATE TABLE tblproformas (
    IdProforma BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdEmpresa VARCHAR(30) NULL,
    IdSucursal VARCHAR(30) NULL,
    Fecha DATETIME NULL,
    IdCliente VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    IdUsuario VARCHAR(30) NULL,
    Descargo VARCHAR(200) NULL,
    Tc DECIMAL(18,4) NULL,
    IdVendedor VARCHAR(30) NULL,
    NroDoc INT NULL,
    IdAlmacen VARCHAR(30) NULL,
    Valido DATE NULL
);

CREATE TABLE tbldetproformas (
    IdDetProforma BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdProforma BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Enviado DOUBLE NULL,
    Recibido DOUBLE NULL,
    Diferencia DOUBLE NULL,
    Cantidad DOUBLE NULL,
    Precio DOUBLE NULL,
    Descuento DOUBLE NULL,
    Estado INT NULL
);

-- Mobile stock counts (Data.Inventario.InventarioMovil, DetInvetarioMovil)
CREATE TABLE tblinventariomobil (
    IdRegistro BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdAlmacen VARCHAR(30) NULL,
    Fecha DATETIME NULL,
    NroDoc BIGINT NULL,
    Tipo BIGINT NULL,
    Descripcion VARCHAR(200) NULL,
    Estado BIGINT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL,
    Apertura DATETIME NULL,
    Cierre DATETIME NULL
);

CREATE TABLE tbldetinventariomobil (
    IdDetRegistro BIGINT NOT NULL PRIMARY KEY,
    IdRegistro BIGINT NULL,
    Pos1 BIGINT NULL,
    Pos2 BIGINT NULL,
    Pos3 BIGINT NULL,
    Pos4 BIGINT NULL,
    Pos5 BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    Costo DOUBLE NULL,
    Cantidad DOUBLE NULL,
    Precio DOUBLE NULL,
    SubTotal DOUBLE NULL,
    Estado BIGINT NULL,
    Tipo BIGINT NULL
);

DELIMITER //
CREATE PROCEDURE INSERTAR_COMPRAEDITORIAL_MOVIL(INOUT _IDCOMPRA BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDCLIENTE VARCHAR(30), IN _IDSUCURSAL VARCHAR(30),
    IN _DESCRIPCION VARCHAR(200), IN _TC DECIMAL(18,4), IN _MONTO DECIMAL(18,2), IN _IDUSUARIO VARCHAR(30), IN _IDTIPOCOMPRA VARCHAR(30), IN _IDGESTION INT,
    IN _IDALMACEN VARCHAR(30), IN _MONTOPAGADO DECIMAL(18,2), IN _ESTADO INT, IN _FECHA VARCHAR(20), IN _NRODOC DECIMAL(18,0), IN _DOC VARCHAR(50),
    IN _IDCUENTA VARCHAR(30), IN _DESCUENTO DECIMAL(18,2))
BEGIN
    INSERT INTO tblcompraeditorial (IdEmpresa, IdCliente, IdSucursal, Descripcion, Tc, MontoCompra, IdUsuario, IdTipoCompra, IdGestion, IdAlmacen,
        MontoPagado, Estado, Fecha, NroDoc, Doc, IdCuenta, Descuento, IdFecha)
    VALUES (_IDEMPRESA, _IDCLIENTE, _IDSUCURSAL, _DESCRIPCION, _TC, _MONTO, _IDUSUARIO, _IDTIPOCOMPRA, _IDGESTION, _IDALMACEN,
        _MONTOPAGADO, _ESTADO, _FECHA, _NRODOC, _DOC, _IDCUENTA, _DESCUENTO, NOW());
    SET _IDCOMPRA = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DETCOMPRAFOOD(IN _IDCOMPRA BIGINT, IN _IDPRODUCTO VARCHAR(30), IN _COSTO DECIMAL(18,2), IN _CANTIDAD DECIMAL(18,2),
    IN _VENTA DECIMAL(18,2), IN _DESCRIPCION VARCHAR(200), IN _DESCUENTO DECIMAL(18,2))
BEGIN
    INSERT INTO tbldetcompraeditorial (IdCompra, IdProducto, Costo, Cantidad, Venta, Descripcion, Descuento)
    VALUES (_IDCOMPRA, _IDPRODUCTO, _COSTO, _CANTIDAD, _VENTA, _DESCRIPCION, _DESCUENTO);
END //

CREATE PROCEDURE INSERTAR_PROFORMAS(INOUT _IDPROFORMA BIGINT, IN _IDEMPRESA VARCHAR(30), IN _IDSUCURSAL VARCHAR(30), IN _FECHA DATETIME,
    IN _IDCLIENTE VARCHAR(30), IN _DESCRIPCION VARCHAR(200), IN _IDUSUARIO VARCHAR(30), IN _DESCARGO VARCHAR(200), IN _TC DECIMAL(18,4),
    IN _IDVENDEDOR VARCHAR(30), IN _NRODOC INT, IN _IDALMACEN VARCHAR(30), IN _VALIDO DATE)
BEGIN
    INSERT INTO tblproformas (IdEmpresa, IdSucursal, Fecha, IdCliente, Descripcion, IdUsuario, Descargo, Tc, IdVendedor, NroDoc, IdAlmacen, Valido)
    VALUES (_IDEMPRESA, _IDSUCURSAL, _FECHA, _IDCLIENTE, _DESCRIPCION, _IDUSUARIO, _DESCARGO, _TC, _IDVENDEDOR, _NRODOC, _IDALMACEN, _VALIDO);
    SET _IDPROFORMA = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DETPROFORMAS(IN _IDPROFORMA BIGINT, IN _IDPRODUCTO VARCHAR(30), IN _PRECIO DOUBLE, IN _ENVIADO DOUBLE, IN _DESCUENTO DOUBLE,
    IN _RECIBIDO DOUBLE, IN _ESTADO INT)
BEGIN
    INSERT INTO tbldetproformas (IdProforma, IdProducto, Enviado, Recibido, Diferencia, Cantidad, Precio, Descuento, Estado)
    VALUES (_IDPROFORMA, _IDPRODUCTO, _ENVIADO, _RECIBIDO, _ENVIADO - _RECIBIDO, _ENVIADO, _PRECIO, _DESCUENTO, _ESTADO);
END //
DELIMITER ;

-- Simple mobile orders (Data.Base.OrderMobile, DetOrderMobile)
CREATE TABLE tblordermobile (
    IdPedido INT NOT NULL PRIMARY KEY,
    TipoPago VARCHAR(30) NULL,
    FechaPedido DATETIME NULL,
    FechaPago DATETIME NULL,
    Total DECIMAL(18,2) NULL,
    Cliente VARCHAR(200) NULL,
    Direccion VARCHAR(200) NULL,
    Latitud DOUBLE NULL,
    Longitud DOUBLE NULL,
    Estado INT NULL,
    IdUsuario VARCHAR(30) NULL,
    IdFecha DATETIME NULL
);

CREATE TABLE tbldetpedidomovil (
    IdDetPedidoMobil BIGINT NOT NULL PRIMARY KEY,
    IdPedido BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Cantidad DECIMAL(18,2) NULL,
    Precio DECIMAL(18,2) NULL,
    SubTotal DOUBLE NULL
);

-- Distribution orders (Data.Distribucion.PedidoMovil) and their lines (Data.Distribucion.DetPedidoMovil, Data.Base.DetPedidoMovil)
CREATE TABLE tblpedidosmobil (
    IdPedido BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    IdAlmacen VARCHAR(30) NULL,
    IdVendedor VARCHAR(30) NULL,
    IdCliente VARCHAR(30) NULL,
    IdFactura BIGINT NULL,
    IdDosificacion BIGINT NULL,
    Tipo INT NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Fecha DATETIME NULL,
    NroDoc INT NULL,
    Monto DECIMAL(18,2) NOT NULL DEFAULT 0,
    Anticipo DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NULL,
    Saldo DECIMAL(18,2) NOT NULL DEFAULT 0,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL,
    Estado INT NULL,
    IdMotivo BIGINT NULL,
    IdEnvio VARCHAR(30) NULL,
    IdEntrega VARCHAR(30) NULL,
    Descripcion VARCHAR(200) NULL,
    FecEnt DATETIME NULL,
    Peso DECIMAL(18,2) NULL,
    Bulto DECIMAL(18,2) NULL,
    Volumen DOUBLE NULL,
    IdTipoNota VARCHAR(30) NULL,
    IdUsuario VARCHAR(30) NULL,
    IdTipoVenta VARCHAR(30) NULL,
    MotivoAnulacion VARCHAR(200) NULL,
    IdFecha DATETIME NULL
);

CREATE TABLE tbldetpedidosmobil (
    IdDetPedido BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdPedido BIGINT NULL,
    IdProducto VARCHAR(30) NOT NULL,
    IdTipo BIGINT NULL,
    Unidad DOUBLE NULL,
    Descuento DOUBLE NULL,
    Cantidad DOUBLE NULL,
    Precio DOUBLE NULL,
    SubTotal DOUBLE NULL,
    Tipo INT NULL,
    Estado INT NULL,
    Costo DOUBLE NULL,
    Entregado DOUBLE NULL,
    Volumen DOUBLE NULL,
    Peso DOUBLE NULL,
    Bulto DOUBLE NULL
);

-- Device tracking (Data.Distribucion.SeguimientoMovil)
CREATE TABLE tblseguimientomovil (
    IdSeguimientoMovil BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdParametroMobil BIGINT NULL,
    IdTipo INT NULL,
    Fecha DATETIME NULL,
    Latitud VARCHAR(40) NULL,
    Longitud VARCHAR(40) NULL,
    Bateria VARCHAR(10) NULL,
    Estado INT NULL
);

-- Warehouse transfers (Data.Distribucion.Traspaso, DetTraspaso): Estado 1 = pending, 2 = received
CREATE TABLE tbltraspasoeditorial (
    IdTraspaso BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdAlmacenOri VARCHAR(30) NULL,
    IdAlmacenDes VARCHAR(30) NULL,
    Fecha DATETIME NULL,
    Estado INT NOT NULL DEFAULT 1,
    Descripcion VARCHAR(200) NULL,
    IdUsuario VARCHAR(30) NULL,
    IdEmpresa VARCHAR(30) NULL,
    IdUsuarioRecibe VARCHAR(30) NULL
);

CREATE TABLE tbldettraspasoeditorial (
    IdDetTraspaso BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdTraspaso BIGINT NULL,
    IdProducto VARCHAR(30) NULL,
    Cantidad DOUBLE NULL,
    Recibido DOUBLE NULL,
    Costo DECIMAL(18,2) NULL
);

-- Catalogues (Data.Distribucion.Rutas, Origen, TipoNegocio, ProgramacionCliente)
CREATE TABLE tblrutas (
    IdRuta BIGINT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(100) NULL
);

CREATE TABLE tblorigen (
    IdOrigen VARCHAR(30) NOT NULL PRIMARY KEY,
    Descripcion VARCHAR(100) NULL
);

CREATE TABLE tbltiponegocios (
    IdNegocio BIGINT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(100) NULL
);

CREATE TABLE tblclientediames (
    IdRegistro BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdCliente VARCHAR(30) NULL
);

-- Carriers (Data.Distribucion.Transportista) and sellers (Data.Base.Vendedor, Data.Distribucion.VendedorDistribucion): Estado 1 = active
CREATE TABLE tbltransportistas (
    IdTransportista VARCHAR(30) NOT NULL PRIMARY KEY,
    Nombre VARCHAR(200) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    Referencia VARCHAR(200) NULL,
    Estado INT NOT NULL DEFAULT 1
);

CREATE TABLE tblvendedores (
    IdVendedor VARCHAR(30) NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    Direccion VARCHAR(200) NULL,
    Telefono VARCHAR(50) NULL,
    Referencia VARCHAR(200) NULL,
    Email VARCHAR(200) NULL,
    Estado INT NOT NULL DEFAULT 1
);

CREATE TABLE tblalmacenvendedor (
    IdVendedor VARCHAR(30) NOT NULL,
    IdAlmacen VARCHAR(30) NOT NULL,
    PRIMARY KEY (IdVendedor, IdAlmacen)
);

DELIMITER //
CREATE PROCEDURE INSERTAR_PEDIDOMOBIL(INOUT _IDPEDIDO BIGINT, IN _NIT VARCHAR(30), IN _NOMBRE VARCHAR(200), IN _IDUSUARIO VARCHAR(30),
    IN _IDCLIENTE VARCHAR(30), IN _IDVENDEDOR VARCHAR(30), IN _FECHA DATETIME, IN _IDENVIO VARCHAR(30), IN _DESCRIPCION VARCHAR(200),
    IN _IDALMACEN VARCHAR(30), IN _FECENT DATETIME, IN _IDTIPOVENTA VARCHAR(30), IN _DESCUENTO DECIMAL(18,2), IN _ANTICIPO DECIMAL(18,2),
    IN _NRODOC BIGINT, IN _LATITUD VARCHAR(40), IN _LONGITUD VARCHAR(40), IN _ESTADO INT, IN _IDFACTURA BIGINT, IN _IDDOSIFICACION BIGINT,
    IN _IDMOTIVO BIGINT, IN _TIPO BIGINT, IN _TIPONOTA VARCHAR(30))
BEGIN
    INSERT INTO tblpedidosmobil (IdSucursal, IdAlmacen, IdVendedor, IdCliente, IdFactura, IdDosificacion, Tipo, Nit, Nombre, Fecha, NroDoc,
        Anticipo, Descuento, Latitud, Longitud, Estado, IdMotivo, IdEnvio, Descripcion, FecEnt, IdTipoNota, IdUsuario, IdTipoVenta, IdFecha)
    VALUES ((SELECT IdSucursal FROM tblalmacenes WHERE IdAlmacen = _IDALMACEN), _IDALMACEN, _IDVENDEDOR, _IDCLIENTE, _IDFACTURA, _IDDOSIFICACION,
        _TIPO, _NIT, _NOMBRE, _FECHA, _NRODOC, _ANTICIPO, _DESCUENTO, _LATITUD, _LONGITUD, _ESTADO, _IDMOTIVO, _IDENVIO, _DESCRIPCION, _FECENT,
        _TIPONOTA, _IDUSUARIO, _IDTIPOVENTA, NOW());
    SET _IDPEDIDO = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DETPEDIDOMOBIL_ESTANDAR(IN _IDPEDIDO BIGINT, IN _IDPRODUCTO VARCHAR(30), IN _CANTIDAD DECIMAL(18,4), IN _IDTIPO INT,
    IN _ESTADO INT, IN _TIPO INT, IN _DESCUENTO DECIMAL(18,4), IN _FACTOR DECIMAL(18,4), IN _ENTREGADO DECIMAL(18,4))
BEGIN
    DECLARE _PRECIO DECIMAL(18,4);
    SELECT Precio INTO _PRECIO FROM tbltipoprecios WHERE IdTipo = _IDTIPO AND IdProducto = _IDPRODUCTO;
    INSERT INTO tbldetpedidosmobil (IdPedido, IdProducto, IdTipo, Unidad, Descuento, Cantidad, Precio, SubTotal, Tipo, Estado, Costo, Entregado, Bulto)
    VALUES (_IDPEDIDO, _IDPRODUCTO, _IDTIPO, _FACTOR, _DESCUENTO, _CANTIDAD, IFNULL(_PRECIO, 0), _CANTIDAD * IFNULL(_PRECIO, 0) - IFNULL(_DESCUENTO, 0),
        _TIPO, _ESTADO, (SELECT PrecioCosto FROM tblproductos WHERE IdProducto = _IDPRODUCTO), _ENTREGADO, _FACTOR);
    UPDATE tblpedidosmobil SET Monto = Monto + _CANTIDAD * IFNULL(_PRECIO, 0) - IFNULL(_DESCUENTO, 0),
        Saldo = Saldo + _CANTIDAD * IFNULL(_PRECIO, 0) - IFNULL(_DESCUENTO, 0)
    WHERE IdPedido = _IDPEDIDO;
END //

CREATE PROCEDURE ANULAR_PEDIDOMOBIL_APP(INOUT _IDPEDIDO BIGINT, IN _MOTIVO VARCHAR(200))
BEGIN
    UPDATE tblpedidosmobil SET Estado = 0, MotivoAnulacion = _MOTIVO WHERE IdPedido = _IDPEDIDO;
END //

CREATE PROCEDURE INSERTAR_SEGUIMIENTO_MOVIL(INOUT _IDSEGUIMIENTOMOVIL BIGINT, IN _IDPARAMETROMOVIL BIGINT, IN _IDTIPO INT, IN _FECHA DATETIME,
    IN _LATITUD VARCHAR(40), IN _LONGITUD VARCHAR(40), IN _BATERIA VARCHAR(10), IN _Estado INT)
BEGIN
    INSERT INTO tblseguimientomovil (IdParametroMobil, IdTipo, Fecha, Latitud, Longitud, Bateria, Estado)
    VALUES (_IDPARAMETROMOVIL, _IDTIPO, _FECHA, _LATITUD, _LONGITUD, _BATERIA, _Estado);
    SET _IDSEGUIMIENTOMOVIL = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_TRASPASOEDITORIAL(INOUT _IDTRASPASO BIGINT, IN _IDALMACENO VARCHAR(30), IN _IDALMACEND VARCHAR(30),
    IN _DESCRIPCION VARCHAR(200), IN _IDUSUARIO VARCHAR(30), IN _IDEMPRESA VARCHAR(30))
BEGIN
    INSERT INTO tbltraspasoeditorial (IdAlmacenOri, IdAlmacenDes, Fecha, Estado, Descripcion, IdUsuario, IdEmpresa)
    VALUES (_IDALMACENO, _IDALMACEND, NOW(), 1, _DESCRIPCION, _IDUSUARIO, _IDEMPRESA);
    SET _IDTRASPASO = LAST_INSERT_ID();
END //

CREATE PROCEDURE INSERTAR_DETTRASPASOEDITORIAL(IN _IDTRASPASO BIGINT, IN _IDALMACENO VARCHAR(30), IN _IDPRODUCTO VARCHAR(30), IN _CANTIDAD DECIMAL(18,4),
    IN _IDALMACEND VARCHAR(30), IN _IDEMPRESA VARCHAR(30), IN _COSTO DECIMAL(18,2), IN _IDUSUARIO VARCHAR(30))
BEGIN
    INSERT INTO tbldettraspasoeditorial (IdTraspaso, IdProducto, Cantidad, Recibido, Costo) VALUES (_IDTRASPASO, _IDPRODUCTO, _CANTIDAD, 0, _COSTO);
END //

-- Confirms receipt of a pending transfer: its lines leave the origin warehouse and enter the destination.
CREATE PROCEDURE CONSOLIDARTRASPASOEDITORIAL(IN _IDTRASPASO BIGINT, IN _IDUSUARIO VARCHAR(30))
BEGIN
    DECLARE _ORIGEN, _DESTINO VARCHAR(30);
    SELECT IdAlmacenOri, IdAlmacenDes INTO _ORIGEN, _DESTINO FROM tbltraspasoeditorial WHERE IdTraspaso = _IDTRASPASO AND Estado = 1;
    IF _DESTINO IS NOT NULL THEN
        UPDATE tblinventarioeditorial i
            JOIN (SELECT IdProducto, SUM(Cantidad) AS Cantidad FROM tbldettraspasoeditorial WHERE IdTraspaso = _IDTRASPASO GROUP BY IdProducto) d
            ON d.IdProducto = i.IdProducto
        SET i.Disponibilidad = i.Disponibilidad - d.Cantidad
        WHERE i.IdAlmacen = _ORIGEN;
        INSERT INTO tblinventarioeditorial (IdProducto, IdAlmacen, Disponibilidad)
            SELECT IdProducto, _DESTINO, SUM(Cantidad) FROM tbldettraspasoeditorial WHERE IdTraspaso = _IDTRASPASO GROUP BY IdProducto
        ON DUPLICATE KEY UPDATE Disponibilidad = tblinventarioeditorial.Disponibilidad + VALUES(Disponibilidad);
        UPDATE tbldettraspasoeditorial SET Recibido = Cantidad WHERE IdTraspaso = _IDTRASPASO;
        UPDATE tbltraspasoeditorial SET Estado = 2, IdUsuarioRecibe = _IDUSUARIO WHERE IdTraspaso = _IDTRASPASO;
    END IF;
END //
DELIMITER ;

-- Commercial sales, point-of-sale invoices and the commercial invoice book (read by the reports)
CREATE TABLE tblventacomercial (
    IdVenta BIGINT NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    Fecha DATETIME NULL,
    IdFecha DATETIME NULL,
    Vendido DECIMAL(18,2) NULL,
    EstadoV INT NULL
);

CREATE TABLE tbldetventacomercial (
    IdDetVenta BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdVenta BIGINT NULL,
    IdProducto VARCHAR(30) NOT NULL,
    Cantidad DECIMAL(18,2) NULL,
    Precio DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE tblfacturaspunto (
    IdFactura BIGINT NOT NULL PRIMARY KEY,
    IdSucursal VARCHAR(30) NULL,
    FechaEmision DATETIME NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    Estado INT NULL
);

CREATE TABLE tbldetfacturaspunto (
    IdDetFactura BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IdFactura BIGINT NULL,
    IdProducto VARCHAR(30) NOT NULL,
    Cantidad DECIMAL(18,2) NULL,
    Precio DECIMAL(18,2) NULL,
    Descuento DECIMAL(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE tblfacturaventas (
    IdFactura BIGINT NOT NULL,
    IdSucursal VARCHAR(30) NULL,
    FechaEmision DATETIME NULL,
    Nit VARCHAR(30) NULL,
    Nombre VARCHAR(200) NULL,
    ImporteNeto DECIMAL(18,2) NULL,
    Estado INT NULL
);

-- Product sales counts (Data.Reports.CantVentas)
CREATE TABLE tblcantventas (
    IdProducto VARCHAR(30) NOT NULL PRIMARY KEY,
    NombreProduct VARCHAR(200) NULL,
    PrecioProduct DECIMAL(18,2) NULL,
    Cantidad INT NULL
);

DELIMITER //
-- One-line summary of the activity of one kind (COMPRAS, LOCAL, COMERCIAL, DISTRIBUCION, PUNTO) between two dates.
CREATE FUNCTION RESUMENDIA(_INICIO VARCHAR(20), _FIN VARCHAR(20), _TIPO VARCHAR(30)) RETURNS VARCHAR(300)
READS SQL DATA
BEGIN
    DECLARE _REGISTROS BIGINT DEFAULT 0;
    DECLARE _TOTAL DECIMAL(18,2) DEFAULT 0;
    CASE UPPER(_TIPO)
        WHEN 'COMPRAS' THEN
            SELECT COUNT(*), IFNULL(SUM(MontoCompra), 0) INTO _REGISTROS, _TOTAL FROM tblcompraeditorial WHERE Estado <> 0 AND DATE(Fecha) BETWEEN _INICIO AND _FIN;
        WHEN 'LOCAL' THEN
            SELECT COUNT(*), IFNULL(SUM(ImporteNeto), 0) INTO _REGISTROS, _TOTAL FROM tblfacturaslocal WHERE Estado <> 0 AND DATE(FechaEmision) BETWEEN _INICIO AND _FIN;
        WHEN 'COMERCIAL' THEN
            SELECT COUNT(*), IFNULL(SUM(Vendido), 0) INTO _REGISTROS, _TOTAL FROM tblventacomercial WHERE EstadoV <> 0 AND DATE(Fecha) BETWEEN _INICIO AND _FIN;
        WHEN 'DISTRIBUCION' THEN
            SELECT COUNT(*), IFNULL(SUM(Monto - IFNULL(Descuento, 0)), 0) INTO _REGISTROS, _TOTAL FROM tblpedidosmobil WHERE Estado <> 0 AND DATE(Fecha) BETWEEN _INICIO AND _FIN;
        WHEN 'PUNTO' THEN
            SELECT COUNT(*), IFNULL(SUM(ImporteNeto), 0) INTO _REGISTROS, _TOTAL FROM tblfacturaspunto WHERE Estado <> 0 AND DATE(FechaEmision) BETWEEN _INICIO AND _FIN;
        ELSE
            RETURN CONCAT('Tipo de resumen desconocido: ', IFNULL(_TIPO, ''));
    END CASE;
    RETURN CONCAT(UPPER(_TIPO), ' del ', IFNULL(_INICIO, ''), ' al ', IFNULL(_FIN, ''), ': ', _REGISTROS, ' registros, total ', _TOTAL);
END //
DELIMITER ;
