-- advAboUsu: note templates per case type, one per note field (indice).
CREATE TABLE [dbo].[plantillasnotasportipo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idtipoexpcli] int NULL,
    [tipo] int NULL,
    [indice] int NULL,
    [plantilla] nvarchar(255) NULL,
    CONSTRAINT [PK_plantillasnotasportipo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
