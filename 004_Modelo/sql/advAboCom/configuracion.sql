-- advAboCom: settings of the installation by section and key (seccion, identidad), read and written by ServicioComun.
CREATE TABLE [dbo].[configuracion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [seccion] nvarchar(100) NULL,
    [identidad] nvarchar(100) NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_configuracion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
