-- advAboUsu: remittance lines grouped by debtor account and due day within a remittance (idremesa); id is the identity.
CREATE TABLE [dbo].[AgrLinereme] (
    [BicSwift] nvarchar(255) NULL,
    [fechaven] datetime NULL,
    [fmandato] datetime NULL,
    [IBAN] nvarchar(255) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [idremesa] int NULL,
    [nAgr] nvarchar(255) NULL,
    [nmandato] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [tadeudo] nvarchar(255) NULL,
    CONSTRAINT [PK_AgrLinereme] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
