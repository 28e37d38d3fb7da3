-- advAboUsu: the predefined client groups of each kind of record (tipobd), as a tree (padre), each defined by a query (consultasql) whose :name placeholders gruposconsultaparam fills.
CREATE TABLE [dbo].[gruposconsulta] (
    [codigo] int NOT NULL,
    [id] int NULL,
    [padre] int NULL,
    [descripcion] nvarchar(255) NULL,
    [consultasql] nvarchar(max) NULL,
    [tipobd] int NULL,
    CONSTRAINT [PK_gruposconsulta] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
