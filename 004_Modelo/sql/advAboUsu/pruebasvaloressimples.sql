-- advAboUsu: the values typed into the field blocks of a test form for an entity (tipoentidad, identidad); id is the identity.
CREATE TABLE [dbo].[pruebasvaloressimples] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idcontrol] int NULL,
    [identidad] int NULL,
    [tipoentidad] int NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_pruebasvaloressimples] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
