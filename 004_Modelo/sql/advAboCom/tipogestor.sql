-- advAboCom: the query manager types (clients, cases, invoices ...): name, summary text and control, template table, current query, user and order fields; idtipogestor is the identity.
CREATE TABLE [dbo].[tipogestor] (
    [idtipogestor] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NOT NULL,
    [textoResumen] nvarchar(max) NULL,
    [controlResumen] nvarchar(255) NULL,
    [tablaPlantillas] nvarchar(255) NULL,
    [consultaActual] int NULL,
    [campoUsuario] nvarchar(255) NULL,
    [campoOrdenar] nvarchar(255) NULL,
    CONSTRAINT [PK_tipogestor] PRIMARY KEY CLUSTERED ([idtipogestor] ASC)
)
GO
