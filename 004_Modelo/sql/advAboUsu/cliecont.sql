-- advAboUsu: the opposing parties (contrarios) of the case files (expedien.codcontrario).
CREATE TABLE [dbo].[cliecont] (
    [icodclicon] int NOT NULL,
    [snombreclicon] nvarchar(255) NULL,
    CONSTRAINT [PK_cliecont] PRIMARY KEY CLUSTERED ([icodclicon] ASC)
)
GO
