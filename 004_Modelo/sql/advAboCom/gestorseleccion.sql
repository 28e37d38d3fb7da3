-- advAboCom: the values picked in a multiple-choice filter (filtro) of a query-manager query (idconsulta), by id or by text; rowId is a new GUID per row.
CREATE TABLE [dbo].[gestorseleccion] (
    [rowId] nvarchar(255) NOT NULL,
    [idconsulta] int NOT NULL,
    [filtro] nvarchar(255) NOT NULL,
    [valorId] int NULL,
    [valorTexto] nvarchar(255) NULL,
    CONSTRAINT [PK_gestorseleccion] PRIMARY KEY CLUSTERED ([rowId] ASC)
)
GO
