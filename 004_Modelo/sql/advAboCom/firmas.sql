-- advAboCom: the mail signatures of each operator (iCodOpe), numbered by Linea, in text and HTML; Preterminada = 1 marks the default one.
CREATE TABLE [dbo].[firmas] (
    [iCodOpe] int NOT NULL,
    [Linea] int NOT NULL,
    [Firma] nvarchar(max) NULL,
    [NomFirma] nvarchar(255) NULL,
    [Preterminada] smallint NULL,
    [firmahtml] nvarchar(max) NULL,
    CONSTRAINT [PK_firmas] PRIMARY KEY CLUSTERED ([iCodOpe] ASC, [Linea] ASC)
)
GO
