-- advAboUsu: the values of the :name placeholders (parametro) in the query of each client group (idgrupo = gruposconsulta.id).
CREATE TABLE [dbo].[gruposconsultaparam] (
    [idgrupo] int NOT NULL,
    [parametro] nvarchar(255) NOT NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_gruposconsultaparam] PRIMARY KEY CLUSTERED ([idgrupo] ASC, [parametro] ASC)
)
GO
