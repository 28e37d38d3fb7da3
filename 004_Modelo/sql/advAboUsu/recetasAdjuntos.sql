-- advAboUsu: the files attached to each prescription (id_receta is recetasMedicas.id); id is the identity.
CREATE TABLE [dbo].[recetasAdjuntos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_receta] int NOT NULL,
    [adjunto] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fecha] datetime NULL,
    CONSTRAINT [PK_recetasAdjuntos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
