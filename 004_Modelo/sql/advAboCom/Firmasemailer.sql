-- advAboCom: the signatures of each operator (iCodOpe) for mass mailings (emailer), numbered by Linea, in text and HTML; Preterminada = 1 marks the default one (as firmas).
CREATE TABLE [dbo].[Firmasemailer] (
    [iCodOpe] int NOT NULL,
    [Linea] int NOT NULL,
    [Firma] nvarchar(max) NULL,
    [NomFirma] nvarchar(255) NULL,
    [Preterminada] smallint NULL,
    [firmahtml] nvarchar(max) NULL,
    CONSTRAINT [PK_Firmasemailer] PRIMARY KEY CLUSTERED ([iCodOpe] ASC, [Linea] ASC)
)
GO
