-- advAboCom: the catalogue of banks' BIC/SWIFT codes by bank entity number (nrbe); id is the identity.
CREATE TABLE [dbo].[bicbancos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [bicswift] nvarchar(255) NULL,
    [banco] nvarchar(255) NULL,
    [nrbe] nvarchar(255) NULL,
    CONSTRAINT [PK_bicbancos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
