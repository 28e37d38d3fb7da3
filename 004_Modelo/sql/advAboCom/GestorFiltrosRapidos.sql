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
-- The document manager's quick search (DocManager): the names, titles and actions of its list; origin, file type and
-- folder, which the manager replaces with its own lists (the folder one only where folders are imported).
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Nombre Adjunto', N'nombreReal', 1, 0, 0, 1)
GO
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Título Adjunto', N'titulo', 2, 0, 0, 1)
GO
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Actuación', N'sactuacion', 3, 0, 0, 1)
GO
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Origen', N'origen', 4, 0, 0, 1)
GO
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Tipo Adjunto', N'nombrecarta', 5, 0, 12, 1)
GO
INSERT INTO [GestorFiltrosRapidos] ([claveFiltro], [nombre], [campo], [orden], [etiquetasini], [tipofiltro], [Visible]) VALUES (N'DocManager', N'Carpetas', N'idcarpeta', 6, 0, 14, 1)
GO
