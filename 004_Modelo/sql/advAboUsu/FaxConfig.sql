-- advAboUsu: the fax options, one per row (opcion), its value in the valor_ column of its kind (tipo: 0 bool, 1 int, 2 datetime, 3 string); id is the identity.
CREATE TABLE [dbo].[FaxConfig] (
    [id] int IDENTITY(1,1) NOT NULL,
    [opcion] nvarchar(255) NULL,
    [tipo] int NOT NULL,
    [valor_bool] bit NOT NULL,
    [valor_int] int NOT NULL,
    [valor_datetime] datetime NOT NULL,
    [valor_string] nvarchar(max) NULL,
    CONSTRAINT [PK_FaxConfig] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
