-- advAboUsu: which client account entry (cuencli) bills each sold item (idsegclider).
CREATE TABLE [dbo].[cuenclisegclider] (
    [idsegclider] int NOT NULL,
    [icodclicuencli] int NOT NULL,
    [dfechacuencli] datetime NOT NULL,
    [lineacuencli] int NOT NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_cuenclisegclider] PRIMARY KEY CLUSTERED ([idsegclider] ASC, [icodclicuencli] ASC, [dfechacuencli] ASC, [lineacuencli] ASC)
)
GO
