-- advAboCom: the program's labels in each language (ididioma), by label (id) and subtype; ServicioTraduccion reads id, subtipo and etiqueta.
CREATE TABLE [dbo].[etiquetas] (
    [ididioma] int NOT NULL,
    [id] int NOT NULL,
    [subtipo] int NOT NULL,
    [etiqueta] nvarchar(max) NULL,
    CONSTRAINT [PK_etiquetas] PRIMARY KEY CLUSTERED ([ididioma] ASC, [id] ASC, [subtipo] ASC)
)
GO
