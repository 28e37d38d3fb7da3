-- advAboUsu: the elderly residents (clientes.icodcli of type TerceraEdad) of each case, with their states; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expterceraedad] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodcli] int NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [estado4] nvarchar(255) NULL,
    [estado5] nvarchar(255) NULL,
    [estado6] nvarchar(255) NULL,
    CONSTRAINT [PK_expterceraedad] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
