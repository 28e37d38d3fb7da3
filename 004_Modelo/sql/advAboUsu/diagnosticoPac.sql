-- advAboUsu: the diagnoses of each patient (icodcli), one of them main (principal); id is the identity.
CREATE TABLE [dbo].[diagnosticoPac] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [diagnostico] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [principal] smallint NULL,
    [dfecha] datetime NULL,
    [codsubusu] int NULL,
    [estado] nvarchar(255) NULL,
    [codigocie9] nvarchar(255) NULL,
    [dfecharesolucion] datetime NULL,
    CONSTRAINT [PK_diagnosticoPac] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
