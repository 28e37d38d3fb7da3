-- advAboCom: the quick filters of each list (claveFiltro), general (subClave null) or of one sub-key, in their order.
CREATE TABLE [dbo].[GestorFiltrosRapidos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [claveFiltro] nvarchar(255) NULL,
    [subClave] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [campo] nvarchar(255) NULL,
    [orden] int NULL,
    [campovisualizacion] nvarchar(255) NULL,
    [etiquetasini] int NULL,
    [tipofiltro] int NULL,
    [Visible] bit NULL,
    [consultaindependiente] nvarchar(max) NULL,
    [modofiltro] int NULL,
    [consultacombo] nvarchar(max) NULL,
    CONSTRAINT [PK_GestorFiltrosRapidos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
