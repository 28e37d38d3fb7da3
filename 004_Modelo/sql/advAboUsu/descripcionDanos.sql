-- advAboUsu: the damage descriptions (activity, work to be done) of an invoice or pro forma (yearfact, inumfactura, codsubusu, tipoprof); id is the identity.
CREATE TABLE [dbo].[descripcionDanos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [actividad] nvarchar(255) NULL,
    [trabajosrealizar] nvarchar(max) NULL,
    [inumfactura] int NULL,
    [yearfact] int NULL,
    [codsubusu] int NULL,
    [tipoprof] int NULL,
    CONSTRAINT [PK_descripcionDanos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
