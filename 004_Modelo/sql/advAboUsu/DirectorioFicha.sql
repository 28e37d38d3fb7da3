-- advAboUsu: the documents folder chosen for a client (TipoFicha 0, codigo) or a case (TipoFicha 1, codigo/ano) instead of its default one.
CREATE TABLE [dbo].[DirectorioFicha] (
    [id] int IDENTITY(1,1) NOT NULL,
    [TipoFicha] int NOT NULL,
    [codigo] int NOT NULL,
    [ano] int NULL,
    [directorio] nvarchar(max) NULL,
    [recursivo] bit NOT NULL,
    CONSTRAINT [PK_DirectorioFicha] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
