-- advAboCom: the columns the task manager can show (campoClave): label, data source, label source, format, SQL, numbering, list values, fixed and read-only flags.
CREATE TABLE [dbo].[gestortareacolumna] (
    [campoClave] nvarchar(255) NOT NULL,
    [campoTexto] nvarchar(255) NULL,
    [origenDato] nvarchar(255) NULL,
    [visualizacion] nvarchar(255) NULL,
    [origenEtiqueta] nvarchar(255) NULL,
    [campoEtiqueta] nvarchar(255) NULL,
    [formato] nvarchar(255) NULL,
    [sql] nvarchar(max) NULL,
    [numeracion] int NULL,
    [alineacion] nvarchar(255) NULL,
    [tipoListado] nvarchar(255) NULL,
    [valoresListado] nvarchar(max) NULL,
    [fija] bit NULL,
    [sololectura] bit NULL,
    CONSTRAINT [PK_gestortareacolumna] PRIMARY KEY CLUSTERED ([campoClave] ASC)
)
GO
