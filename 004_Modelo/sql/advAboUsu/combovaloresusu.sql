-- advAboUsu: the values the company adds to the lists (combos) of each table and field; id is the identity.
CREATE TABLE [dbo].[combovaloresusu] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tabla] nvarchar(255) NULL,
    [campo] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    [bloqueado] bit NULL,
    [tipo] nvarchar(255) NULL,
    [orden] int NULL,
    CONSTRAINT [PK_combovaloresusu] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
