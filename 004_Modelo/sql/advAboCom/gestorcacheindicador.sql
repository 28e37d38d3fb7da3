-- advAboCom: the cached value of a dashboard indicator (idIndicador = gestorindicador.id) for a date range; id is the identity.
CREATE TABLE [dbo].[gestorcacheindicador] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idIndicador] int NOT NULL,
    [desde] datetime NOT NULL,
    [hasta] datetime NOT NULL,
    [valor] decimal(18, 4) NULL,
    CONSTRAINT [PK_gestorcacheindicador] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
