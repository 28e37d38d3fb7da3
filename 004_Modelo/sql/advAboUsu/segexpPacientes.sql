-- advAboUsu: the patients (icodpac) attending or linked to each case history entry (segexp: inumexp, iyear, dfechaact, linea), with its confirmed mark; id is the identity.
CREATE TABLE [dbo].[segexpPacientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodpac] int NULL,
    [confirmado] smallint NULL,
    CONSTRAINT [PK_segexpPacientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
