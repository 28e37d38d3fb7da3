-- advAboCom: the data sources associated with each HTML template data source (idOrigen and idOrigenAsociado are plantillaorigen.id): text, query, fields, filter, link and folder.
CREATE TABLE [dbo].[plantillaorigenasociado] (
    [idOrigen] int NOT NULL,
    [idOrigenAsociado] int NOT NULL,
    [texto] nvarchar(255) NULL,
    [usarConsulta] bit NULL,
    [consultasql] nvarchar(max) NULL,
    [campos] nvarchar(max) NULL,
    [multiple] bit NULL,
    [filtro] nvarchar(max) NULL,
    [vinculo] nvarchar(max) NULL,
    [idCarpeta] int NULL,
    [seleccionarFila] bit NULL,
    [prefijo] nvarchar(255) NULL,
    CONSTRAINT [PK_plantillaorigenasociado] PRIMARY KEY CLUSTERED ([idOrigen] ASC, [idOrigenAsociado] ASC)
)
GO
