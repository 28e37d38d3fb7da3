-- advAboUsu: the actions of each project (idproyecto is proyecto.id), each tied to a client history entry (icodcli, fechaact, lineaact of segcli), with its state, times and users; id is the identity.
CREATE TABLE [dbo].[proyectoseg] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idproyecto] int NOT NULL,
    [fecha] datetime NOT NULL,
    [estado] nvarchar(255) NULL,
    [icodcli] int NOT NULL,
    [lineaact] int NOT NULL,
    [fechaact] datetime NOT NULL,
    [horainiact] datetime NULL,
    [horafinact] datetime NULL,
    [fechaCreacion] datetime NULL,
    [subusu] int NULL,
    [modusu] int NULL,
    [respusu] int NULL,
    [automatica] bit NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [realizada] bit NOT NULL,
    CONSTRAINT [PK_proyectoseg] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
