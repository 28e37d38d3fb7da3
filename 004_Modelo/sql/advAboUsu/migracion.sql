-- advAboUsu: the data migrations done for clients (icodcli), with their state, notes and the support and programming users in charge; id is the identity.
CREATE TABLE [dbo].[migracion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [fecha] datetime NULL,
    [estado] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [usuarioSoporte] int NULL,
    [usuarioProgramacion] int NULL,
    CONSTRAINT [PK_migracion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
