-- advAboUsu: the obligations (tax or filing duties) taken on by each client, the headers of clientesobligdetalles (codobligacion = codigo); codigo is the identity.
CREATE TABLE [dbo].[clientesoblig] (
    [codigo] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [descripcion] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [historico] int NULL,
    [modelo] nvarchar(255) NULL,
    [periodicidad] int NULL,
    [dni] nvarchar(255) NULL,
    [codsubusu] int NULL,
    CONSTRAINT [PK_clientesoblig] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
