-- advAboUsu: the official records of the electronic prescriptions (batch, number, code, dispensed flag) per user; id is the identity.
CREATE TABLE [dbo].[recetasXML] (
    [id] int IDENTITY(1,1) NOT NULL,
    [iusuario] int NULL,
    [numerolote] nvarchar(255) NULL,
    [numero] nvarchar(255) NULL,
    [cve] nvarchar(255) NULL,
    [dispensada] smallint NULL,
    CONSTRAINT [PK_recetasXML] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
-- Two official prescriptions for the first operator (user 1), so that a new install can prescribe; the official
-- ones a prescriber is issued are added the same way.
INSERT INTO [recetasXML] ([iusuario], [numerolote], [numero], [cve], [dispensada]) VALUES (1, 'LOTE-0001', '0000001', 'CVE-0000001', 0)
GO
INSERT INTO [recetasXML] ([iusuario], [numerolote], [numero], [cve], [dispensada]) VALUES (1, 'LOTE-0001', '0000002', 'CVE-0000002', 0)
GO
