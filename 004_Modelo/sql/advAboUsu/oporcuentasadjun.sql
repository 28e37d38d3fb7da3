-- advAboUsu: the documents attached to a billing concept of an opportunity (icodcli, fechaconcepto, lineaconcepto); id is the identity.
CREATE TABLE [dbo].[oporcuentasadjun] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [fecha] datetime NULL,
    [linea] int NULL,
    [imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fechaftp] datetime NULL,
    [ubicacion] nvarchar(255) NULL,
    [fechaconcepto] datetime NULL,
    [lineaconcepto] int NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [subidoftp] smallint NULL,
    CONSTRAINT [PK_oporcuentasadjun] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
