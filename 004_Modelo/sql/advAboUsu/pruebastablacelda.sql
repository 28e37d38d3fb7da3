-- advAboUsu: the cells of the table blocks of the test forms (row 0 and column 0 are the headers); id is the identity.
CREATE TABLE [dbo].[pruebastablacelda] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idcontrol] int NULL,
    [fila] int NULL,
    [columna] int NULL,
    [tipo] int NULL,
    [etiqueta] nvarchar(255) NULL,
    CONSTRAINT [PK_pruebastablacelda] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
