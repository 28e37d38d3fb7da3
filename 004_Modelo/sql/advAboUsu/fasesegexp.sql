-- advAboUsu: the phase (id_segfase) each case action (segexp: inumexp, iyear, dfechaact, ilinea) belongs to; id is the identity.
CREATE TABLE [dbo].[fasesegexp] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_segfase] int NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [ilinea] int NULL,
    CONSTRAINT [PK_fasesegexp] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
