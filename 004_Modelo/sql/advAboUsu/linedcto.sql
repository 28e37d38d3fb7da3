-- advAboUsu: the Word templates of the company (plantilla is the file's path), by kind of document (tipodocumento); id is the identity.
CREATE TABLE [dbo].[linedcto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipodocumento] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [plantilla] nvarchar(255) NULL,
    [fechaFTP] datetime NULL,
    [subidoFTP] smallint NULL,
    [itipo] int NULL,
    [theme] nvarchar(255) NULL,
    [orientation] nvarchar(255) NULL,
    [favorito] bit NULL,
    CONSTRAINT [PK_linedcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
