-- advAboUsu: the lawyer (icodabo) and court representative (icodpro) of each opposing party (icodclicon) in a case; one row per opposing party and case.
CREATE TABLE [dbo].[abosprocusenexpcont] (
    [icodclicon] int NOT NULL,
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [icodabo] int NULL,
    [icodpro] int NULL,
    CONSTRAINT [PK_abosprocusenexpcont] PRIMARY KEY CLUSTERED ([icodclicon] ASC, [inumexp] ASC, [iyear] ASC)
)
GO
