-- advAboUsu: the log of what each user (codusu) did in the projects (accion) and from when to when (inicio, final); id is the identity.
CREATE TABLE [dbo].[proyectolog] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codusu] int NOT NULL,
    [accion] nvarchar(255) NULL,
    [inicio] datetime NULL,
    [final] datetime NULL,
    CONSTRAINT [PK_proyectolog] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
