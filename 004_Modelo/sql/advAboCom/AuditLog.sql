-- advAboCom: the audit and access log of the common database's data (changes, logins, blocked accesses; clave starts with the ELogKey number); id is the identity. The log viewer filters on datestamp, which no code writes.
CREATE TABLE [dbo].[AuditLog] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idAuditTabla] int NULL,
    [idAuditCampo] int NULL,
    [tipo] nvarchar(255) NULL,
    [clave] nvarchar(255) NULL,
    [tabla] nvarchar(255) NULL,
    [valorAnterior] nvarchar(max) NULL,
    [valorNuevo] nvarchar(max) NULL,
    [timestamp] datetime NULL,
    [datestamp] datetime NULL,
    [aplicacion] nvarchar(255) NULL,
    [equipo] nvarchar(255) NULL,
    [operador] smallint NULL,
    [autorizado] bit NULL,
    [idTransaccion] uniqueidentifier NOT NULL,
    [guidObjeto] uniqueidentifier NOT NULL,
    [modoCliente] bit NOT NULL,
    [entidad] nvarchar(255) NULL,
    CONSTRAINT [PK_AuditLog] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
