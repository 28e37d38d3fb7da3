-- advAboCom: the SQL fragment (parteSql) that a query-manager field (campo) takes on each database of the manager (idBaseDato = gestorbasedatos.id).
CREATE TABLE [dbo].[gestorsqlcolumna] (
    [idBaseDato] int NOT NULL,
    [campo] nvarchar(255) NOT NULL,
    [parteSql] nvarchar(max) NULL,
    CONSTRAINT [PK_gestorsqlcolumna] PRIMARY KEY CLUSTERED ([idBaseDato] ASC, [campo] ASC)
)
GO
