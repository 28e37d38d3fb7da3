-- advAboUsu: the procedure types a case file can have (expedien.codproce).
CREATE TABLE [dbo].[procedi] (
    [codproce] int NOT NULL,
    [procedimiento] nvarchar(255) NULL,
    [orden] int NULL,
    [indice] int NULL,
    CONSTRAINT [PK_procedi] PRIMARY KEY CLUSTERED ([codproce] ASC)
)
GO
