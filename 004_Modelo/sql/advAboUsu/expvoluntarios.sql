-- advAboUsu: the volunteers (clientes.icodcli of type Voluntario) of each case, with their states; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expvoluntarios] (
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
    CONSTRAINT [PK_expvoluntarios] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
