-- advAboUsu: the contact persons (icodcon = contacto.codcontacto) taking part in a client action (segcli: icodcli, dfechaact, linea); id is the identity.
CREATE TABLE [dbo].[ContactosHistorialCli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodcon] int NULL,
    CONSTRAINT [PK_ContactosHistorialCli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
