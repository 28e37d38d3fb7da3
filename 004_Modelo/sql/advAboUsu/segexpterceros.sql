-- advAboUsu: the third parties (icodtercero, a clientes row) linked to each case history entry (segexp: inumexp, iyear, dfechaact, linea); id is the identity.
CREATE TABLE [dbo].[segexpterceros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodtercero] int NULL,
    [principal] bit NULL,
    CONSTRAINT [PK_segexpterceros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
