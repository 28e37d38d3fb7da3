-- advAboUsu: the votes on suggestions, linked to a case history entry (inumexp, iyear, dfechaact, linea); the code only moves that link when an entry is moved to another case.
CREATE TABLE [dbo].[votosSugerencias] (
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL
)
GO
