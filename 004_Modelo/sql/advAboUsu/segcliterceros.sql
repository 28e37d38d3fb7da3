-- advAboUsu: the third parties (icodtercero, a clientes row) linked to each client history entry (icodcli, dfechaact, linea); id is the identity.
CREATE TABLE [dbo].[segcliterceros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [principal] int NULL,
    [icodtercero] int NULL,
    CONSTRAINT [PK_segcliterceros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
