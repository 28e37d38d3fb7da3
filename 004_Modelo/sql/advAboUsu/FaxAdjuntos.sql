-- advAboUsu: the files (nombre, ruta) attached to each fax (Fax.id); id is the identity.
CREATE TABLE [dbo].[FaxAdjuntos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_fax] int NULL,
    [nombre] nvarchar(255) NULL,
    [ruta] nvarchar(255) NULL,
    CONSTRAINT [PK_FaxAdjuntos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
