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
