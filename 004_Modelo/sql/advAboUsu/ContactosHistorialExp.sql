-- advAboUsu: the contact persons (icodcon = contacto.codcontacto) taking part in a case action (inumexp, iyear, dfechaact, linea); id is the identity.
CREATE TABLE [dbo].[ContactosHistorialExp] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodcon] int NULL,
    CONSTRAINT [PK_ContactosHistorialExp] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
