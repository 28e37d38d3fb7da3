-- advAboUsu: the links between two opportunities (idOporcliPrincipal and idOporcliRelacionado are oporcli.icodopor); id is the identity.
CREATE TABLE [dbo].[oporcliRelOporcli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idOporcliPrincipal] int NOT NULL,
    [idOporcliRelacionado] int NOT NULL,
    CONSTRAINT [PK_oporcliRelOporcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
