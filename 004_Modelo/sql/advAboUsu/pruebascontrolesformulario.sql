-- advAboUsu: the blocks of each test form (field, notes or table), in their order; id is the identity.
CREATE TABLE [dbo].[pruebascontrolesformulario] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idform] int NULL,
    [titulo] nvarchar(255) NULL,
    [tipo] int NULL,
    [subtipo] int NULL,
    [orden] int NULL,
    [eliminado] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_pruebascontrolesformulario] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
