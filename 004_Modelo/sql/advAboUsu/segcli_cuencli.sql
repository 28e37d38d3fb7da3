-- advAboUsu: which client account entry (cuencli, possibly of another client) absorbs each client history entry (segcli); id is the identity.
CREATE TABLE [dbo].[segcli_cuencli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli_segcli] int NOT NULL,
    [dfechaact_segcli] datetime NOT NULL,
    [linea_segcli] int NOT NULL,
    [icodcli_cuencli] int NOT NULL,
    [dfecha_cuencli] datetime NOT NULL,
    [linea_cuencli] int NOT NULL,
    CONSTRAINT [PK_segcli_cuencli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
