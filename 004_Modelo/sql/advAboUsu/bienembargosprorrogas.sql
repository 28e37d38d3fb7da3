-- advAboUsu: the extensions of a seizure.
CREATE TABLE [dbo].[bienembargosprorrogas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idBienEmbargo] int NOT NULL,
    [letra] nvarchar(50) NULL,
    [fechaAnotacion] datetime NULL,
    [fechaCaducidad] datetime NULL,
    [fechaPeticion] datetime NULL,
    CONSTRAINT [PK_bienembargosprorrogas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
