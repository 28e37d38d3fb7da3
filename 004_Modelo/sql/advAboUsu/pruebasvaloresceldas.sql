-- advAboUsu: the values typed into the table cells of a test form for an entity (tipoentidad, identidad); id is the identity.
CREATE TABLE [dbo].[pruebasvaloresceldas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idcelda] int NULL,
    [identidad] int NULL,
    [tipoentidad] int NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_pruebasvaloresceldas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
