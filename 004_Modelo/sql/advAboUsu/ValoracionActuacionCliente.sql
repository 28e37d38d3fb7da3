-- advAboUsu: the ratings clients give to history entries (actuacion, of segexp when tipoActuacion is 1, of segcli when 5), with the company's reply and web publication and sync state; id is the identity.
CREATE TABLE [dbo].[ValoracionActuacionCliente] (
    [id] int IDENTITY(1,1) NOT NULL,
    [actuacion] int NOT NULL,
    [tipoActuacion] smallint NOT NULL,
    [puntuacion] smallint NULL,
    [mail] int NULL,
    [fecha] datetime NULL,
    [ip] nvarchar(100) NULL,
    [publicar] bit NULL,
    [comentario] nvarchar(max) NULL,
    [idExterno] int NULL,
    [fechaRespuesta] datetime NULL,
    [tituloRespuesta] nvarchar(255) NULL,
    [respuesta] nvarchar(max) NULL,
    [publicadoWeb] smallint NULL,
    [pendienteSincronizacion] smallint NULL,
    [eliminado] bit NULL,
    CONSTRAINT [PK_ValoracionActuacionCliente] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
