-- advAboUsu: the kinds of invoice (codigo, descripcion) and of rectification (motivo); id is the identity.
CREATE TABLE [dbo].[tiposfactura] (
    [codigo] int NULL,
    [descripcion] nvarchar(255) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [motivo] nvarchar(255) NULL,
    CONSTRAINT [PK_tiposfactura] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
