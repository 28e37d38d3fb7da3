-- advAboUsu: which assessable tests make up each average test (idMedia is the average, idPruebaEvaluableAsociada one of its tests); id is the identity.
CREATE TABLE [dbo].[PruebasEvaluablesMedias] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idMedia] int NOT NULL,
    [idPruebaEvaluableAsociada] int NOT NULL,
    CONSTRAINT [PK_PruebasEvaluablesMedias] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
