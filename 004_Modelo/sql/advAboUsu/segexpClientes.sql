-- advAboUsu: the clients (icodcli) attending or linked to each case history entry (segexp: inumexp, iyear, dfechaact, linea), with its confirmed mark; id is the identity.
CREATE TABLE [dbo].[segexpClientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodcli] int NULL,
    [confirmado] smallint NULL,
    CONSTRAINT [PK_segexpClientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
