-- advAboUsu: the history of the states (estado, fecha) of each project (idproyecto is proyecto.id), with the client history entry that set each one; id is the identity.
CREATE TABLE [dbo].[proyectoestados] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idproyecto] int NOT NULL,
    [fecha] datetime NOT NULL,
    [estado] nvarchar(255) NULL,
    [icodcli] int NULL,
    [lineaact] int NULL,
    [fechaact] datetime NULL,
    CONSTRAINT [PK_proyectoestados] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
