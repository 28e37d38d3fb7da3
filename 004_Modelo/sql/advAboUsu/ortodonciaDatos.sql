-- advAboUsu: the values (dato) of each element (elemento) of an orthodontics record (idOrtodoncia is ortodoncia.id).
CREATE TABLE [dbo].[ortodonciaDatos] (
    [idOrtodoncia] int NOT NULL,
    [elemento] nvarchar(255) NULL,
    [dato] nvarchar(max) NULL
)
GO
