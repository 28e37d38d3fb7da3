-- advAboCom: one row per operator login (CodOpe, when, from which ip, browser and application), for the access summaries.
CREATE TABLE [dbo].[accesosOperador] (
    [CodOpe] int NOT NULL,
    [fecha] datetime NULL,
    [ip] nvarchar(255) NULL,
    [navegador] nvarchar(255) NULL,
    [aplicacion] int NULL
)
GO
