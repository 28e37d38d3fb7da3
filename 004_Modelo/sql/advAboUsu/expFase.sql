-- advAboUsu: the phases (fase) each case has gone through, with their date, one of them main (principal); keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expFase] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [fecha] datetime NULL,
    [fase] nvarchar(255) NULL,
    [principal] smallint NULL,
    CONSTRAINT [PK_expFase] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
