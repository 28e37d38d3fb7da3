-- advAboUsu: the assessable tests (pruebas evaluables) of a course case (inumexp, iyear; iyear -1 for a client's), with their weight and order; id is the identity.
CREATE TABLE [dbo].[PruebasEvaluables] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [periodolectivo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [ponderacion] decimal(18, 4) NULL,
    [tipoprueba] int NULL,
    [orden] int NULL,
    [ancho] int NULL,
    CONSTRAINT [PK_PruebasEvaluables] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
