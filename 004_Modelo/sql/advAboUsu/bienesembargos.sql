-- advAboUsu: the seizures of a property.
CREATE TABLE [dbo].[bienesembargos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idBien] int NOT NULL,
    [embargado] bit NULL,
    [fecha] datetime NULL,
    [fechaAnotacion] datetime NULL,
    [fechaCaducidad] datetime NULL,
    [fechaPeticion] datetime NULL,
    [letra] nvarchar(50) NULL,
    CONSTRAINT [PK_bienesembargos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
