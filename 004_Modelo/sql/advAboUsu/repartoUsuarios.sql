-- advAboUsu: the users (icodsubusu) of each automatic distribution rule, in their turn order; id is the identity.
CREATE TABLE [dbo].[repartoUsuarios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodsubusu] int NULL,
    [orden] int NULL,
    [idRepartoAutomatico] int NULL,
    CONSTRAINT [PK_repartoUsuarios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
