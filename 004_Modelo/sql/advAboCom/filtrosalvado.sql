-- advAboCom: the filter values saved with each query-manager query (consulta.idconsulta), by filter name and optionally by group; id is the identity.
CREATE TABLE [dbo].[filtrosalvado] (
    [id] int IDENTITY(1,1) NOT NULL,
    [guidConsulta] nvarchar(255) NULL,
    [idconsulta] int NOT NULL,
    [nombrefiltro] nvarchar(255) NOT NULL,
    [datos] nvarchar(max) NOT NULL,
    [incluirVacios] int NULL,
    [datosAnteriores] nvarchar(max) NULL,
    [incluirVaciosAnterior] int NULL,
    [modificado] int NULL,
    [negacion] bit NULL,
    [idgrupo] int NULL,
    CONSTRAINT [PK_filtrosalvado] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
