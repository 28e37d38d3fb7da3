-- advAboCom: the program's operators (users); the login reads them by name (operador) or by CodOpe.
CREATE TABLE [dbo].[operador] (
    [CodOpe] int IDENTITY(1,1) NOT NULL,
    [operador] nvarchar(50) NOT NULL,
    [Clave] nvarchar(255) NULL,
    [EsSupervisor] bit NOT NULL DEFAULT ((0)),
    [accesoWeb] smallint NULL,
    [Usuario] int NULL,
    [LoginDA] nvarchar(255) NULL,
    [codtrabajador] int NULL,
    [fechaCambioClave] datetime NULL,
    [nivelCambioClave] smallint NULL,
    CONSTRAINT [PK_operador] PRIMARY KEY CLUSTERED ([CodOpe] ASC)
)
GO
CREATE UNIQUE NONCLUSTERED INDEX [IX_operador_operador] ON [dbo].[operador] ([operador] ASC)
GO
