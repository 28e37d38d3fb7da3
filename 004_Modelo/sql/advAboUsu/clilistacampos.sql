-- advAboUsu: the custom multi-value list fields (campo) of each kind of file (tipobd), with label and visibility; id is the identity.
CREATE TABLE [dbo].[clilistacampos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [campo] nvarchar(255) NULL,
    [tipobd] int NULL,
    [etiqueta] nvarchar(255) NULL,
    [visible] smallint NULL,
    CONSTRAINT [PK_clilistacampos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
